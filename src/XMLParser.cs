using System.Xml;
using UnityEngine;

public class XMLParser : MonoBehaviour {

	/// <summary>
	/// One of SettingsEkran's saved language names, such as Engleski.
	/// </summary>
	public static string Jezik;

	void Start()
	{
		DontDestroyOnLoad(gameObject);
		Jezik = PlayerPrefs.HasKey("Jezik") ? PlayerPrefs.GetString("Jezik") : "Engleski";
		PromeniJezik();
	}

	/// <summary>
	/// Takes the shop's confirmation text in Jezik from Resources/Jezici.xml.
	/// </summary>
	public void PromeniJezik()
	{
		TextAsset jezici = Resources.Load("Jezici") as TextAsset;
		XmlDocument dokument = new XmlDocument();
		dokument.LoadXml(jezici.text);
		foreach (XmlElement jezik in dokument.DocumentElement.ChildNodes)
		{
			if (jezik.GetAttribute("ime") == Jezik)
			{
				ShopCeo.text2 = jezik.InnerText;
			}
		}
	}
}
