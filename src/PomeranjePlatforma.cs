/*
 * Enabling shows Strelice and names the first child PlatformaDetePomeranje; the first landing
 * after each enable sends PrekiniDrzanje to KliktanjeNaPlatforme, renames that child and reports
 * the index to the parent.
 */
using UnityEngine;

public class PomeranjePlatforma : MonoBehaviour
{
  private int index;
  public GameObject Strelice;
  private bool PrviPut = true;

  private void OnEnable()
  {
    Strelice.SetActive(true);
    transform.GetChild(0).name = "PlatformaDetePomeranje";
  }

  public void UgasiStrelice()
  {
    Strelice.SetActive(false);
  }

  public void SkocioNaMene()
  {
    if (PrviPut)
    {
      PrviPut = false;
      GameObject.Find("KliktanjeNaPlatforme").SendMessage("PrekiniDrzanje", transform);
      transform.GetChild(0).name = "PlatformaDetePomeranje2";
      transform.parent.SendMessage("SkocioNa", index);
    }
  }

  private void OnDisable()
  {
    // Rearms the one-time landing handling for the next enable.
    PrviPut = true;
  }

  public void PostaviIndex(int ind)
  {
    index = ind;
  }
}
