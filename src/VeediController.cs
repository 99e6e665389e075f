/*
 * Exposes showVeedi, which opens the player at the shared static level, which defaults to 1.
 */
using UnityEngine;

public class VeediController : MonoBehaviour {

	// Use this for initialization
	public void Start () {
		
	}
	
    public static int level = 1;
    public void showVeedi()
    {
        Veedi.startPlayer(VeediController.level);
    }
}
