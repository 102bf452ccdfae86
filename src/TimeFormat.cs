/*
 * Formats a time in seconds as minutes and seconds, with optional hundredths; zero or a negative
 * value returns the zero placeholder.
 */
using UnityEngine;
using System;

public class TimeFormat : MonoBehaviour {

    public static string FormatTime(float TimeValue, bool ShowFraction, float FractionDecimals)
    {
        string Output = "00:00:00";

        if (!ShowFraction)
        {
            Output = "00:00";
        }


        if (TimeValue > 0)
        {
            TimeSpan span = TimeSpan.FromSeconds(TimeValue);
            // Hours are dropped: 3700 seconds gives 1 minute 40 seconds.
            float Minutes = span.Minutes;
            float Seconds = span.Seconds;
            // This gives hundredths: 75.456 becomes 7545.6 % 100, which is 45.6, and it prints as
            // "01:15.46".
            float Fraction = (TimeValue * 100) % 100;

            // Values from 99 up are cleared so rounding can't print 100.
            if (Fraction >= 99)
            {
                Fraction = 0;
            }



            if (ShowFraction)
            {
                if (FractionDecimals == 2)
                {
                    Output = System.String.Format("{0:00}:{1:00}.{2:00}", Minutes, Seconds, Fraction);
                }
                else
                {
                    Output = System.String.Format("{0:00}:{1:00}.{2:0}", Minutes, Seconds, Fraction);
                }

            }
            else
            {
                // Without the fraction, 75 seconds prints "01.15".
                Output = System.String.Format("{0:00}.{1:00}", Minutes, Seconds);

            }







        }

        return Output;
    }


}
