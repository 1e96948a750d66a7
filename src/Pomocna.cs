/*
 * Restarts when a mouse press and its release both raycast onto an object named restart: it clears
 * Pudla.Mrtav, triggers UcitajNovi on DrugaKamera, waits one second, then loads scene 1.
 */
using System.Collections;
using UnityEngine;

public class Pomocna : MonoBehaviour
{
  private string rez;
  private bool Pauza;

  private void Start()
  {
  }

  private void Update()
  {
    if (Input.GetMouseButtonDown(0))
    {
      rez = RaycastFunct(Input.mousePosition);
      Debug.Log("Klik dole:" + rez);
    }
    else
    {
      // Skips frames with no release, and releases whose press hit nothing.
      if (!Input.GetMouseButtonUp(0) || (rez == string.Empty))
      {
        return;
      }
      string rez2 = RaycastFunct(Input.mousePosition);
      Debug.Log("Klik gore:" + rez2);
      if (rez == rez2 && rez2 == "restart")
      {
        Pudla.Mrtav = false;
        StartCoroutine("UcitajPrvi");
      }
    }
  }

  private IEnumerator UcitajPrvi()
  {
    GameObject.Find("DrugaKamera").GetComponent<Animator>().SetTrigger("UcitajNovi");
    yield return new WaitForSeconds(1f);
    Application.LoadLevel(1);
  }

  /// <summary>
  /// Casts up to 30 units and returns the hit object's name, or an empty string on a miss.
  /// </summary>
  private string RaycastFunct(Vector3 tach)
  {
    RaycastHit raycastHit;
    Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
    if (Physics.Raycast(ray, out raycastHit, 30f))
    {
      return raycastHit.transform.name;
    }
    return string.Empty;
  }
}
