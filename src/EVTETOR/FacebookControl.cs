/*
 * Wraps the Facebook SDK for login and sharing. Start initialises the SDK, or if it is already
 * initialised activates the app and logs out; the init callback does the same after success, so
 * each session begins logged out. CallFBLogin asks for read permissions and, once logged in,
 * shares a link to the app's store listing. ShareImage captures the screen and uploads it as a
 * photo through the Graph API.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Facebook.Unity;

namespace EVTETOR{
	public class FacebookControl : SingletonParent<FacebookControl> {
		void Start(){
			if (!FB.IsInitialized) {
				FB.Init (OnInitComplete, OnHideUnity, null);
			} else {
				FB.ActivateApp ();
				FB.LogOut ();
			}
		}
		public void CallFBLogin(){
			// The login outcome goes to OnLoginResult, which starts the link share on success.
			FB.LogInWithReadPermissions(new List<string>{ "public_profile", "email","user_friends" },OnLoginResult);
		}
		private void ShareLink(){
			// The link is built from the bundle identifier, so it targets this app's own listing.
			Uri someAdress = new Uri ("https://play.google.com/store/apps/details?id="+ Application.bundleIdentifier);
			FB.ShareLink (someAdress, Application.productName, "Download and play hot game", new Uri ("http://i.imgur.com/A9Oowfz.png"), OnShareResultLink);
		}
		private void ShareImage(){
			StartCoroutine (TakeScreenshot ());
		}
		IEnumerator TakeScreenshot()
		{
			// ReadPixels needs the frame fully rendered, hence the wait before capturing.
			yield return new WaitForEndOfFrame();
			int width = Screen.width;
			int height = Screen.height;
			// Sized to the current screen, RGB without alpha and without mipmaps.
			Texture2D tex = new Texture2D( width, height, TextureFormat.RGB24, false );
			// Read screen contents into the texture
			tex.ReadPixels(new Rect(0,0,width, height), 0 , 0);
			tex.Apply();
			yield return new WaitForEndOfFrame();
			byte[] screenshot = tex.EncodeToPNG();
			yield return new WaitForEndOfFrame();
			var wwwForm= new WWWForm();
			// The PNG bytes go in a form field named "image", which FB.API posts as a multipart
			// request to me/photos.
			wwwForm.AddBinaryData("image", screenshot, "imgShareFB.png");
			FB.API("me/photos", HttpMethod.POST, OnShareResultShareImage, wwwForm);
		}


		#region SDK Functions
		void OnInitComplete()
		{
			if (FB.IsInitialized)
			{
				FB.ActivateApp();
				FB.LogOut ();
			}
			else
			{
				Debug.Log("Failed to Initialize the Facebook SDK");
			}
		}
		void OnHideUnity(bool isGameShown)
		{
		}

		/// <summary>
		/// A null result is ignored; success is judged by FB.IsLoggedIn rather than by the fields
		/// of the result.
		/// </summary>
		void OnLoginResult(IResult result)
		{
			if (result == null) {
				return;
			}
			if (FB.IsLoggedIn) {
				Debug.Log ("User login success");
				ShareLink ();
			} else {
				Debug.Log ("User cancelled login");
			}
		}
		void OnPublishActionsResult(IResult result)
		{
			if (result == null) {
				return;
			}
			// Only with no error, no cancel and a non-empty raw response does it go on to the
			// screenshot share.
			if (string.IsNullOrEmpty(result.Error)){
				if (result.Cancelled){
					return;
				}else{
					if (!string.IsNullOrEmpty(result.RawResult)){
						Debug.Log ("User get publish success");
						ShareImage ();
					}
					return;
				}
			}else{
				Debug.Log ("Error OnPublishActionsResult "+result.Error);
				return;
			}
		}
		void OnShareResultLink(IResult result){
			// Checked in order: error, then cancel, then raw response; an empty response with no
			// error logs nothing.
			if (!string.IsNullOrEmpty (result.Error)) {
				Debug.LogWarning ("Share Link error "+result.Error);
			} else if (result.Cancelled) {
				Debug.LogWarning ("Share Link cancelled");
			} else if (!string.IsNullOrEmpty(result.RawResult)) {
				Debug.Log ("Share Link success");
			}
		}
		void OnShareResultShareImage(IResult result){
			if (!string.IsNullOrEmpty (result.Error)) {
				Debug.LogWarning ("Share Image error "+result.Error);
			} else if (result.Cancelled) {
				Debug.LogWarning ("Share Image cancelled");
			} else if (!string.IsNullOrEmpty(result.RawResult)) {
				Debug.Log ("Share Image success");
			}
		}
		#endregion
	}
}
