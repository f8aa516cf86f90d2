/*
 * Keeps one scene switcher alive across scene loads. It loads build index 1 on start, shows a
 * loading label until a level finishes loading, and steps through the build indices with BACK and
 * NEXT buttons.
 */
using System;
using UnityEngine;
[Serializable]
public partial class DemoGui : MonoBehaviour
{
	private bool loadingStatus;
	private int loadedLevel;
	public DemoGui()
	{
	}
	public virtual void Start()
	{
		loadingStatus = true;
		loadedLevel = 1;
		Application.LoadLevel(1);
	}
	public virtual void Awake()
	{
		// Awake runs before Start, so the object already survives the LoadLevel call in Start and
		// its buttons stay on screen.
		UnityEngine.Object.DontDestroyOnLoad(transform.gameObject);
	}
	public virtual void OnLevelWasLoaded(int level)
	{
		loadingStatus = false;
	}
	public virtual void OnGUI()
	{
		if (loadingStatus)
		{
			GUI.Label(new Rect(370f, 270f, 300f, 20f), "LOADING SCENE... STAND BY!");
		}
		if (GUI.Button(new Rect(20f, 530f, 50f, 50f), "BACK"))
		{
			loadedLevel = loadedLevel - 1;
			// BACK never goes below index 1. At 1 it restores the value and returns without
			// reloading.
			if (loadedLevel < 1)
			{
				loadedLevel = 1;
				return;
			}
			loadingStatus = true;
			Application.LoadLevel(loadedLevel);
		}
		if (GUI.Button(new Rect(20f, 470f, 50f, 50f), "NEXT"))
		{
			loadedLevel = loadedLevel + 1;
		}
		else
		{
			return;
		}
		// With 4 levels, NEXT from 3 gives 4, which equals levelCount and wraps to 1.
		if (loadedLevel == Application.levelCount)
		{
			loadedLevel = 1;
		}
		loadingStatus = true;
		Application.LoadLevel(loadedLevel);
	}
}
