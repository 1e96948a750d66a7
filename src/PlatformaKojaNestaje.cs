using UnityEngine;

public class PlatformaKojaNestaje : MonoBehaviour
{
  public void Nestajem()
  {
    gameObject.SetActive(false);
  }

  public void UgasiSeSkocio()
  {
    // Triggers the fade animation, which ends by calling Nestajem.
    GetComponent<Animator>().SetTrigger("UgasiSe");
  }
}
