/*
 * Slides the platform on x toward the Pozicije entry picked by the shared
 * HolderPrekidaciPlatforme.StanjePrekidaci, at 0.2 units per frame; Kontra picks index 2 minus the
 * state, so state 0 targets Pozicije[2].
 */
using UnityEngine;

public class PrekidacPlatforma : MonoBehaviour
{
  public float[] Pozicije;
  public bool Kontra;

  private void Start()
  {
  }

  private void Update()
  {
    if (Kontra)
    {
      transform.position = Vector3.MoveTowards(transform.position, new Vector3(Pozicije[2 - HolderPrekidaciPlatforme.StanjePrekidaci], transform.position.y, transform.position.z), 0.2f);
    }
    else
    {
      transform.position = Vector3.MoveTowards(transform.position, new Vector3(Pozicije[HolderPrekidaciPlatforme.StanjePrekidaci], transform.position.y, transform.position.z), 0.2f);
    }
  }

  public void PromeniStanje()
  {
    transform.parent.gameObject.SendMessage("PromeniStanje");
  }
}
