/*
 * Shows an animated text message. EventHide hides it and releases the raycaster that
 * LoadingControl.ShowMsg enabled.
 */
using UnityEngine;
using UnityEngine.UI;
public class PanelMessage : MonoBehaviour
{
	public LoadingControl loadingControl;
	public Text txtMsg;
	public Animator myAnim;

	void Start ()
	{
	
	}
	public void ShowMsg ( string value )
	{
		myAnim.Play("PanelMessage");
		gameObject.SetActive(true);
		txtMsg.text = value;
	}

	public void EventHide ()
	{
		gameObject.SetActive(false);
		loadingControl.graphicRaycaster.enabled = false;
	}
}
