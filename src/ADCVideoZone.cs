/// <summary>
/// Pairs one ad zone's identifier with its video zone type.
/// </summary>
public class ADCVideoZone {
 
	public ADCVideoZoneType zoneType;
	public string zoneId = string.Empty;
 
	/// <param name="newZoneId">New zone identifier.</param>
	/// <param name="newVideoZoneType">New video zone type.</param>
	public ADCVideoZone(string newZoneId, ADCVideoZoneType newVideoZoneType) {
		zoneId = newZoneId;
	    zoneType = newVideoZoneType;
	}
}
