/*
 * Captures the screen with the promos object shown, saves it as a PNG under the app's persistent
 * data folder, and on a device passes it to the Android share sheet. takeScreenShotAndShare starts
 * the capture coroutine. That coroutine waits for the end of the frame, reads the pixels, writes
 * the file, and then starts shareScreenshot with the saved path.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using UnityEngine.SocialPlatforms;

public class ShareImage : MonoBehaviour {


	public	GameObject	promos;
	public void takeScreenShotAndShare(){
		StartCoroutine(takeScreenshotAndSave());
		}


		private IEnumerator takeScreenshotAndSave() {
	
		string path = string.Empty;
		promos.SetActive(true);
		// ReadPixels needs a finished frame, so the capture waits until end of frame. The promos
		// object enabled before the wait is drawn into that frame.
		yield return new WaitForEndOfFrame ();
		promos.SetActive(true);
		// Sized to the screen, so ReadPixels at offset 0,0 fills the whole texture.
		Texture2D screenImage = new Texture2D (Screen.width, Screen.height);
		//Get Image from screen
		screenImage.ReadPixels (new Rect (0, 0, Screen.width, Screen.height), 0, 0);
		//Apply Pixels to texture
		screenImage.Apply ();
		promos.SetActive(false);
		//Convert to png
		byte[] imageBytes = screenImage.EncodeToPNG ();
		// The texture is needed only for encoding, so it is destroyed as soon as the PNG bytes
		// exist.
		Destroy (screenImage);
		// CreateDirectory does nothing when the folder already exists, and WriteAllBytes
		// overwrites the same file on every share.
		Directory.CreateDirectory (Application.persistentDataPath + "/ZENLALIO");
		path = Application.persistentDataPath+"/ZENLALIO/GamePromo.png";
		File.WriteAllBytes (path, imageBytes);
		StartCoroutine (shareScreenshot (path));
	}
	
	private IEnumerator shareScreenshot(string destination) {
		
		string ShareSubject = "Pilot On Duty";
		string shareLink = "Link: \nhttps://play.google.com/store/apps/details?id=com.example.flight.pilot.simulator.games.free";
		string textToShare = "Download and play top game from PlayStore.";
		
		Debug.Log(destination);
		// The Android Java bridge is used only outside the editor; in the editor the coroutine
		// just logs the path.
		if (!Application.isEditor) {
			AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");
			intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));
			AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity");
			// The file is private to the app, so it goes out as a content URI from the FileProvider
			// declared in Plugins/Android, and the receiving app is granted read access
			// (1 is Intent.FLAG_GRANT_READ_URI_PERMISSION).
			AndroidJavaObject fileObject = new AndroidJavaObject ("java.io.File", destination);
			AndroidJavaClass uriClass = new AndroidJavaClass ("androidx.core.content.FileProvider");
			AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject> ("getUriForFile", currentActivity, Application.identifier + ".fileprovider", fileObject);
			intentObject.Call<AndroidJavaObject> ("addFlags", 1);
			
			intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_STREAM"), uriObject);
			intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"),textToShare + shareLink);
			intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_SUBJECT"), ShareSubject);
			intentObject.Call<AndroidJavaObject> ("setType", "image/png");
			
			// The intent goes out as ACTION_SEND with type image/png, carrying the image URI plus
			// the text and subject strings as extras.
			currentActivity.Call ("startActivity", intentObject);
		}
			yield return null;
	}

}
