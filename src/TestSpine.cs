using UnityEngine;
using FendeNor.Amy.CoreUI.Scripts;

public class TestSpine : MonoBehaviour {

	public SkeletonAnimation testSpine;
    public string AnimName; 

	// Use this for initialization
	void Start () {
        // Starts AnimName on testSpine once, when the scene starts.
        SpineAnimationLibrary.EnableSpineAnimation(AnimName, testSpine, true);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
