using System;
using UnityEngine;


/// <summary>
/// Readme file with sections in the inspector.
/// </summary>
public class Readme : ScriptableObject
{
	public Texture2D icon;
	public string title;
	public Section[] sections;
	public bool loadedLayout;


	[Serializable]
	public class Section
	{
		/// <summary>
		/// Each section carries optional heading, body text and link fields; empty ones may simply
		/// be left blank.
		/// </summary>
		public string heading, text, linkText, url;
	}

}
