/*
 * Saves and loads one player progress string in slot 0 of the Google Play Games state API, and
 * merges two differing copies of it. SaveState and LoadState pass this object as the listener, so
 * results come back through its OnStateSaved, OnStateLoaded and OnStateConflict methods. Loaded or
 * merged bytes go to the scene object named "GooglePlay" through Unity SendMessage to its
 * UcitajStanje method. The data is UTF-8 text of fourteen fields joined by "#@#", and the merge
 * keeps the larger value or the set flag field by field. Both requests cast Social.Active to
 * PlayGamesPlatform, so they fail if another social platform is active.
 */
using UnityEngine;
using System;
using System.Text;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
 
  /// <summary>
  /// Holds no state of its own; the same instance is passed as the listener for every request it
  /// starts, so each callback arrives back on it.
  /// </summary>
  public class CloudSave : OnStateLoadedListener {
  	
 
 // Klasa CloudSave je interfejs za snimanje progresa igraca na serverima servisa Google Play Games //
 
 
   public CloudSave() {
// prazan konstruktor //
   }
   
   
   
   /// <summary>
   /// Writes the whole byte array over slot 0; the outcome arrives later through this object's
   /// callbacks, not as a return value.
   /// </summary>
   public void SaveState(byte[] bajtovi)
    {
        // The bytes are decoded here only for the log; they are passed to the platform unchanged.
        Debug.Log("SaveState: " + System.Text .Encoding.UTF8.GetString(bajtovi)); //ispis saveState za provjeru 
        
        int slot = 0; // slot ostaje uvijek = 0, u ovoj veziji postoji samo jedan slot
        
        ((PlayGamesPlatform)UnityEngine.Social.Active).UpdateState(slot, bajtovi , this);
    }
    
 
    
    
    /// <summary>
    /// Only logs the outcome: a failed save is not retried, and the slot argument is not used.
    /// </summary>
    public void OnStateSaved(bool success, int slot)   // success zapamti kao bool varijable // 
    {
      // ovisno o uspjehu snimanja bice pokrenuta jedna od 2 linije //
        if (success) {
           Debug.Log("Sacuvano je na cloud");
        } else {
           Debug.Log("Greska pri cuvanju");
        }
    }
    
    
    /// <summary>
    /// Reads slot 0, the same slot SaveState writes, so the two stay paired; the data arrives later
    /// in OnStateLoaded.
    /// </summary>
    public void LoadState() {
	  // ucitavaju se podaci sa cloud-a   //
        int slot = 0;
        ((PlayGamesPlatform)UnityEngine.Social.Active).LoadState(slot, this);
    }
    
    
    
    /// <summary>
    /// On a failed load nothing is sent, so the game keeps whatever state it already has in memory.
    /// </summary>
    public void OnStateLoaded(bool success, int slot, byte[] data) {
	
	// ovjde radimo sa podacima koji su ucitani sa cloud-a //
	
	
        if (success) {
           Debug.Log("OnStateLoaded: " + (data != null ? System.Text.Encoding.UTF8.GetString(data) : string.Empty));
            // provjeravamo/deklarisemo da je sve u skladu sa metodama, radi se DEBUG LOG-a ispisivanja podataka //
            
           if (data != null)// provjeravamo data da li je null 
            { 
               // Unity's GameObject.Find returns null when no object is named "GooglePlay", and
               // this call then throws instead of delivering the data.
               GameObject.Find("GooglePlay").SendMessage("UcitajStanje", data);
            }
           else
            {
                // A successful load with null data means the slot holds nothing yet, so no state
                // is pushed to the game.
                Debug.Log("prvi put cuva na cloud");
            }
        } 
        else 
        { /* nema aktivnosti */ }
    } 
   
   
   // obavljanje konflikta 
   
   
   public byte[] OnStateConflict(int slot, byte[] local , byte[] server)
   {
        // Builds a merged save field by field from the two copies and returns it; a missing field,
        // a non-numeric value where one is parsed, or a field shorter than the characters read
        // makes it throw.
        Debug.Log("OnStateConflict");
        
        var localstring = System.Text.Encoding.UTF8.GetString(local);
        var serverstring = System.Text.Encoding.UTF8.GetString(server);
        var razreshenjeKonflikta = string.Empty;
        
        // Each separator is a single "#" or "@", so every "#@#" leaves two empty pieces that
        // RemoveEmptyEntries drops; a field that is itself empty is dropped too and shifts every
        // later index.
        var splitOn = new[] {"#", "@", "#"};//splitamo LocalString po znakovima da mozemo naslovit parametre mozda nije najljepsi kod ali smo morali izvrsiti operaciju
        var stringList = localstring.Split(splitOn, StringSplitOptions.RemoveEmptyEntries);
        var serverList = serverstring.Split(splitOn, StringSplitOptions.RemoveEmptyEntries);

        // Fields are compared as numbers, not text: local "12" against server "9" keeps "12". On a
        // tie the server text is kept, and the winner's original text is copied rather than the
        // parsed value.
        if (int.Parse(stringList[0]) > int.Parse(serverList[0]))
        {
            razreshenjeKonflikta = stringList[0];
        }
        else
        { 
            razreshenjeKonflikta = serverList[0]; 
        }
        
        // The separator is added back after each field so the result keeps the "#@#" layout the
        // next load splits on.
        razreshenjeKonflikta += "#@#";
       
        if (int.Parse(stringList[1]) > int.Parse(serverList[1]))
        { 
            razreshenjeKonflikta += stringList[1]; 
        }
        else 
        {
            razreshenjeKonflikta += serverList[1];
        }
        
        razreshenjeKonflikta += "#@#";
        
        if (int.Parse(stringList[2]) > int.Parse(serverList[2]))
        {
            razreshenjeKonflikta += stringList[2]; 
        }
        else 
        {
            razreshenjeKonflikta += serverList[2];
        }
        
        razreshenjeKonflikta += "#@#";
        
        // Fields 3, 5, 6 and 7 are parsed as floats; the other fields up to 9 use int.Parse, which
        // throws on text such as "2.5".
        if (float.Parse(stringList[3]) > float.Parse(serverList[3]))
        {
            razreshenjeKonflikta += stringList[3]; 
        }
        else 
        {
            razreshenjeKonflikta += serverList[3];
        }
        
        razreshenjeKonflikta += "#@#";
        
        if (int.Parse(stringList[4]) > int.Parse(serverList[4]))
        {
            razreshenjeKonflikta += stringList[4]; 
        }
        else 
        {
            razreshenjeKonflikta += serverList[4];
        }
        
        razreshenjeKonflikta += "#@#";
        
        if (float.Parse(stringList[5]) > float.Parse(serverList[5]))
        {
            razreshenjeKonflikta += stringList[5]; 
        }
        else 
        {
            razreshenjeKonflikta += serverList[5];
        }
        
        razreshenjeKonflikta += "#@#";
        
        if (float.Parse(stringList[6]) > float.Parse(serverList[6]))
        {
            razreshenjeKonflikta += stringList[6]; 
        }
        else 
        {
            razreshenjeKonflikta += serverList[6];
        }
        
        razreshenjeKonflikta += "#@#";
        
        if (float.Parse(stringList[7]) > float.Parse(serverList[7]))
        {
            razreshenjeKonflikta += stringList[7]; 
        }
        else 
        {
            razreshenjeKonflikta += serverList[7];
        }
        
         razreshenjeKonflikta += "#@#";

        if (int.Parse(stringList[8]) > int.Parse(serverList[8]))
        {
            razreshenjeKonflikta += stringList[8];
        }
        else
        {
            razreshenjeKonflikta += serverList[8];
        }
        razreshenjeKonflikta += "#@#";

        if (int.Parse(stringList[9]) > int.Parse(serverList[9]))
        {
            razreshenjeKonflikta += stringList[9];
        }
        else
        {
            razreshenjeKonflikta += serverList[9];
        }
        razreshenjeKonflikta += "#@#";

        var PomStringPudlice = string.Empty;
        // Field 10 holds four flags merged like an OR: a position is "o" if either copy has 'o'
        // there, so local "oxxo" and server "xoxx" give "ooxo". Any other character counts as "x",
        // and characters after the fourth are not read.
        if (stringList[10][0].ToString() == "o" || serverList[10][0].ToString() == "o")
        {
            PomStringPudlice = "o";
        }
        else
        {
            PomStringPudlice = "x";
        }
        
        if (stringList[10][1].ToString() == "o" || serverList[10][1].ToString() == "o")
        {
            PomStringPudlice += "o";
        }
        else
        {
            PomStringPudlice += "x";
        }
        
        if (stringList[10][2].ToString() == "o" || serverList[10][2].ToString() == "o")
        {
            PomStringPudlice += "o";
        }
        else
        {
            PomStringPudlice += "x";
        }
        
        if (stringList[10][3].ToString() == "o" || serverList[10][3].ToString() == "o")
        {
            PomStringPudlice += "o";
        }
        else
        {
            PomStringPudlice += "x";
        }
        
        razreshenjeKonflikta += PomStringPudlice;
        razreshenjeKonflikta +="#@#";

        string PomStringSkinovi = string.Empty;
        // Field 11 is merged the same way but only its first three characters are read: "xox" and
        // "oxx" give "oox".
        if (stringList[11][0].ToString() == "o" || serverList[11][0].ToString() == "o")
        {
            PomStringSkinovi = "o";
        }
        else
        {
            PomStringSkinovi = "x";
        }
        
        if (stringList[11][1].ToString() == "o" || serverList[11][1].ToString() == "o")
        {
            PomStringSkinovi += "o";
        }
        else
        {
            PomStringSkinovi += "x";
        }
        
        if (stringList[11][2].ToString() == "o" || serverList[11][2].ToString() == "o")
        {
            PomStringSkinovi += "o";
        }
        else
        {
            PomStringSkinovi += "x";
        }

        razreshenjeKonflikta += PomStringSkinovi;
        razreshenjeKonflikta += "#@#";
      
        // Each character must be one digit and is compared on its own. Local "301210" and server
        // "120301" give "321311".
        string PomString= string.Empty;
        // NULTI PARAMETAR PomString   RADI PROVJERE PARAMETARA
        if (int.Parse(stringList[12][0].ToString()) > int.Parse(serverList[12][0].ToString()))
        {
            PomString += stringList[12][0].ToString();
        }
        else
        {
            PomString += serverList[12][0].ToString();
        }
        // PRVI PARAMETAR PomString   RADI PROVJERE PARAMETARA
        if (int.Parse(stringList[12][1].ToString()) > int.Parse(serverList[12][1].ToString()))
        {
            PomString += stringList[12][1].ToString();
        }
        else
        {
            PomString += serverList[12][1].ToString();
        }
        // DRUGI PARAMETAR PomString   RADI PROVJERE PARAMETARA
        if (int.Parse(stringList[12][2].ToString()) > int.Parse(serverList[12][2].ToString()))
        {
            PomString += stringList[12][2].ToString();
        }
        else
        {
            PomString += serverList[12][2].ToString();
        }
        // TRECI PARAMETAR PomString
        if (int.Parse(stringList[12][3].ToString()) > int.Parse(serverList[12][3].ToString()))
        {
            PomString += stringList[12][3].ToString();
        }
        else
        {
            PomString += serverList[12][3].ToString();
        }
        // CETVRTI PARAMETAR PomString   RADI PROVJERE PARAMETARA
        if (int.Parse(stringList[12][4].ToString()) > int.Parse(serverList[12][4].ToString()))
        {
            PomString += stringList[12][4].ToString();
        }
        else
        {
            PomString += serverList[12][4].ToString();
        }
        // PETI PARAMETAR PomString   RADI PROVJERE PARAMETARA
        if (int.Parse(stringList[12][5].ToString()) > int.Parse(serverList[12][5].ToString()))
        {
            PomString += stringList[12][5].ToString();
        }
        else
        {
            PomString += serverList[12][5].ToString();
        }
        // Only six positions of field 12 are read, so any longer field 12 is cut to six digits in
        // the result.
        razreshenjeKonflikta += PomString;
        razreshenjeKonflikta +="#@#";

        // Field 13 comes from the server copy unchanged, with no separator after it, and fields
        // past index 13 in either copy are not carried over.
        razreshenjeKonflikta += serverList[13];

        Debug.Log("razreshenjeKonflikta: " + razreshenjeKonflikta );

        // The merged state goes to the game at once through the same UcitajStanje path as a normal
        // load, as well as being returned.
        GameObject.Find("GooglePlay").SendMessage("UcitajStanje", System.Text.Encoding.UTF8.GetBytes(razreshenjeKonflikta));

        // The merged text is encoded again and returned as this callback's result.
        return System.Text.Encoding.UTF8.GetBytes(razreshenjeKonflikta);
    }
}
