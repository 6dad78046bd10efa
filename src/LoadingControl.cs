/*
 * Keeps one persistent loader that switches scenes asynchronously behind a loading panel with a
 * progress slider, and passes message and yes/no prompts to child panels. The shared raycaster is
 * switched on while any overlay is shown; the loading coroutine or the panels' end events turn it
 * off again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class LoadingControl : MonoBehaviour
{
	#region VARIABLE
	private static LoadingControl  _instance;
	public GameObject panelLoading;
	public GraphicRaycaster  graphicRaycaster;
	public Slider sliderLoading;
	private string  sceneLoading;
	public PanelMessage panelMsg;
	public PanelConfigYesNo panelYesNo;
	#endregion VARIABLE
	#region PROPERTY
	/// <summary>
	/// Finds a scene instance if Awake has not yet set one, keeping it across scene loads; returns
	/// null when no LoadingControl exists.
	/// </summary>
	public static LoadingControl instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<LoadingControl>();
				if(_instance == null)
				{
					return null;
				}
				DontDestroyOnLoad(_instance.gameObject);
			}
			
			return _instance;
		}
	}
	#endregion PROPERTY
	#region LOAD STAR
	void Awake ()
	{
		
		// The first instance survives scene loads; any later copy, such as one placed in a newly
		// loaded scene, destroys its whole object.
		if( _instance == null )
		{
			_instance = this;
			DontDestroyOnLoad(this);
		}
		else if( this != _instance )
		{
			Destroy(this.gameObject);
		}
	}

	void Start ()
	{
		panelLoading.SetActive(false);
	}
	#endregion LOAD STAR
	#region GET SCENE
	public void RunSceneAndLoading (string sceneName)
	{
		// Kept in a field because the coroutine reads it after its one-frame delay.
		sceneLoading = sceneName;
		StartCoroutine(watingLoadingRun());
	}
	private IEnumerator  watingLoadingRun()
	{
		panelLoading.gameObject.SetActive(true);
		graphicRaycaster.enabled = true;
		//delay 1 frame
		yield return new WaitForEndOfFrame();
		// Because this object persists, the coroutine keeps running after the old scene unloads.
		AsyncOperation  my_async = Application.LoadLevelAsync(sceneLoading);
		while (!my_async.isDone)
		{
			// The slider is updated once per frame from the operation's progress.
			sliderLoading.value = my_async.progress;
			yield return new WaitForEndOfFrame();
		}
		panelLoading.gameObject.SetActive(false);
		graphicRaycaster.enabled = false;
	}
	#endregion GET SCENE

	#region PANEL MSG
	public void ShowMsg (string value)
	{
		// The raycaster stays enabled until the message panel's EventHide disables it.
		graphicRaycaster.enabled = true;
		panelMsg.ShowMsg(value);
	}
	public void ShowYesNo (System.Action actionYesButton, string content)
	{
		graphicRaycaster.enabled = true;
		panelYesNo.ShowPanelYesNo(actionYesButton,content);
	}
	#endregion PANEL MSG
}
