/*
 * A bone pickup that, once collected, flies along a quadratic Bezier curve to a target transform.
 * It then reports itself to its parent and switches off, so its pool can pick it again as a free
 * child. PokupioTe starts the flight and Update advances it every frame. PokupioTeBezMagnet
 * collects the bone at once, without flying.
 */
using UnityEngine;

public class Koska : MonoBehaviour {
	private Transform Kuche;
	private bool PokupioTeBre;
	private float StartX;
	private float StartY;
	private float ControllX;
	private float ControllY;
	private float EndX;
	private float EndY;
	private float CurveX;
	private float CurveY;
	private float BezierTime;


	
	public Koska()
	{
	}
	

	void Update() 
	{
		if (PokupioTeBre)
		{
			if (Pudla.ZmajKoske) {
				// The curve parameter moves from 0 toward 1 at 3.7 per second while
				// Pudla.ZmajKoske is set, taking about 0.27 s, and at 1.3 per second otherwise,
				// taking about 0.77 s.
				BezierTime += Time.deltaTime * 3.7f;
			} else {
				BezierTime += Time.deltaTime * 1.3f;
			}
			// t stops at 1, where the curve ends on the target.
			if (BezierTime >= 1) {
				BezierTime = 1;
			}
			
			EndX = Kuche.position.x;
			EndY = Kuche.position.y;
			
			// The target is read again each frame, so the curve follows it as it moves. This
			// halved offset replaces the one PokupioTe set. Example: start (0,0) and target (2,0)
			// give control (-1,0), so the bone swings back first, is at x 0 at t 0.5 and lands at
			// 2 at t 1.
			ControllX = StartX + (StartX - EndX) / 2;
			ControllY = StartY + (StartY - EndY) / 2;
			
			
			CurveX = ((1 - BezierTime) * (1 - BezierTime) * (StartX)) + (2 * BezierTime * (1 - BezierTime) * ControllX) + (BezierTime * BezierTime * EndX);
			CurveY = ((1 - BezierTime) * (1 - BezierTime) * (StartY)) + (2 * BezierTime * (1 - BezierTime) * ControllY) +(BezierTime * BezierTime * EndY); 
			
			transform.position = new Vector3(CurveX, CurveY, 0);
			
			
			if (Mathf.Abs(transform.position.x - Kuche.position.x) < 0.15f)
			{		
				if (Mathf.Abs(transform.position.y - Kuche.position.y) < 0.15f)
				{
					PokupioTeBre = false;
					transform.parent.SendMessage("PovecajBrojKoski");
					gameObject.SetActive(false);
				}
			}
		}
	}


    public void PokupioTeBezMagnet()
    {
        transform.parent.SendMessage("PovecajBrojKoski");
        PokupioTeBre = false;
        gameObject.SetActive(false);
    }


    void OnDisable()
	{
	}
	
	private void PokupioTe(Transform Pudla)
	{
		Kuche = Pudla;
		StartX = transform.position.x;
		StartY = transform.position.y;
		
		EndX = Kuche.position.x;
		EndY = Kuche.position.y;
		
		ControllX = StartX + (StartX - EndX) / 8;
		ControllY = StartY + (StartY - EndY) / 8;
		PokupioTeBre = true;
	}
	
	private void DosaoDoKuche()
	{
	}
}
