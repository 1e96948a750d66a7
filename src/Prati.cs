/*
 * Keeps the camera from sinking below Kuche plus 0.5 while alive, eases it toward that height at
 * 30 units per second once Pudla.Mrtav is set, and moves Paralax half as far in the opposite
 * direction.
 */
using UnityEngine;

public class Prati : MonoBehaviour
{
  public Transform Kuche;

  public Transform Paralax;

  private Vector3 GdeParalax;

  private float prethodnaPoz;

  private bool pomeri = true;

  private void Start()
  {
    prethodnaPoz = transform.position.y;
  }

  private void Update()
  {
    if (Pudla.Mrtav)
    {
      transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x, Kuche.position.y + 0.5f, transform.position.z), Time.deltaTime * 30f);
    }
    else if (Kuche.position.y + 0.5f > transform.position.y)
    {
      transform.position = new Vector3(transform.position.x, Kuche.position.y + 0.5f, transform.position.z);
    }
    Paralax.Translate(0f, (prethodnaPoz - transform.position.y) / 2f, 0f);
    prethodnaPoz = transform.position.y;
  }
}
