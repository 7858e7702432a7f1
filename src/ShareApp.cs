/*
 * Sends the share text through Android: an ACTION_SEND intent of type text/plain carries the
 * subject and body as extras and is started from Unity's current activity.
 */
using UnityEngine;

public class ShareApp : MonoBehaviour {
	 string subject = "Pocket Dinosaurs Go!";
	 string body = "Be the best dinosaur hunter and show your collection! https://play.google.com/store/apps/details?id=com.example.pocketdino";    
	
	public void shareText() 
	{ 
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent"); 
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent"); 
		// These Intent methods return the intent itself, hence Call with an AndroidJavaObject
		// result that is then discarded.
		intentObject.Call<AndroidJavaObject>("setAction",  intentClass.GetStatic<string>("ACTION_SEND")); 
		intentObject.Call<AndroidJavaObject>("setType", "text/plain"); 
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string> ("EXTRA_SUBJECT"), subject);
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
		
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity"); 
		currentActivity.Call ("startActivity", intentObject); 
	} 
}
