/*
 * XML root shape whose repeated DifficultyData elements XmlSerializer collects, unwrapped, into
 * the DifficultyData list.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.SocialPlatforms;
using UnityEngine;
using UnityEngine.SceneManagement;

#region DifficultyDataList

public class DifficultyDataList
{
	[XmlElement ("DifficultyData")]
	public List<DifficultyData> DifficultyData { get; set; }
}
#endregion
