/*
 * Queues achievement items on a shared static stack and shows them one at a time through a panel
 * animation. Update starts the animation whenever items are waiting and none is showing;
 * anim_started pops the newest item and turns its object on, and anim_ended turns it off and frees
 * the panel for the next one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic; 

public class AchivmentWellDonePannel : MonoBehaviour {
	
	public static Stack<Item> achivment = null;
	private Item aux_achivment = null; 
	
	public GameObject achievmentPannel; 
	public GameObject achivment_level_all_done; 
	
	private Animation enter_on_screen;
	
	
	private bool moving_gui_achivment;
	// Use this for initialization
	void Start () {
		enter_on_screen = achievmentPannel.GetComponent<Animation>();
		// Start replaces the shared stack, so items can be pushed only after this has run;
		// anything pushed earlier is discarded.
		achivment = new Stack<Item> ();
		moving_gui_achivment = false; 
	}

	public void unlock_level_achivement(string evento, string element, bool state)
	{
		if(evento == AchivmentList.LEVEL_COMPLETED)
			achivment_level_all_done.SetActive(state);
	}
	
	// Update is called once per frame
	void  Update () 
	{
		if (achivment.Count != 0 && !moving_gui_achivment)
		{
			enter_on_screen.Play();
			moving_gui_achivment = true;
		}
	}
	
	public void anim_ended()
	{
		// Relies on anim_started having run first, because aux_achivment is read here and then
		// cleared.
		unlock_level_achivement (aux_achivment.name, aux_achivment.code, false);
		aux_achivment = null;
		moving_gui_achivment = false;
	}
	
	public void anim_started()
	{
		aux_achivment = achivment.Pop (); 
		unlock_level_achivement (aux_achivment.name, aux_achivment.code, true); 
	}
}
