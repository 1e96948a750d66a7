using UnityEngine;

public class VideoReklame : MonoBehaviour {

	public string AppId = "app-pudla";
	public GameObject ADColonyColl;
	private ADCVideoZone Zona = new ADCVideoZone("zona-koske", ADCVideoZoneType.V4VC);

	void Start()
	{
		VideoAdNetwork.Configure(AppId, Zona.zoneId);
	}

	public bool ProveriReklame()
	{
		return VideoAdNetwork.IsVideoReady(Zona.zoneId);
	}

	/// <summary>
	/// A watched video pays 300 bones (ShopCeo's freeStuffKoske[0]) and shows the notice.
	/// </summary>
	public void PustiReklame()
	{
		VideoAdNetwork.ShowVideo(Zona.zoneId, (bool odgledao) => {
			if (odgledao)
			{
				GameObject.Find("BrojKoskiKontroler").SendMessage("DodajKoske", 300);
				ADColonyColl.SetActive(true);
			}
		});
	}
}
