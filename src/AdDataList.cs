/*
 * XmlSerializer shapes for ad data: AdData holds an Index, a Name and three flags read from
 * attributes, plus its repeated AdItem child elements.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.SocialPlatforms;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Serialization;

#region AdDataList

public class AdDataList
{
	/// <summary>
	/// An XmlElement attribute on a list reads entries as sibling AdData elements with no wrapping
	/// element.
	/// </summary>
	[XmlElement ("AdData")]
	public List<AdData> AdData { get; set; }
}

#endregion

#region AdData

public class AdData
{
	[XmlAttribute ("Index")]
	public int Index { get; set; }

	[XmlAttribute ("Name")]
	public string Name { get; set; }

	[XmlAttribute ("IsTriangle")]
	public bool IsTriangle { get; set; }

	[XmlAttribute ("IsBanner")]
	public bool IsBanner { get; set; }

	[XmlAttribute ("IsFull")]
	public bool IsFull { get; set; }

	[XmlElement ("AdItem")]
	public List<AdItem> AdItem { get; set; }
}

#endregion
