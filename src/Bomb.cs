/*
 * Falling bomb that sets itself up on its first Update after each activation. Hitting a
 * ScrollingObject shows the splat at the bomb's position. Hitting that or a Babka, Man or Child
 * deactivates the bomb and clears isDroped, so the setup runs again next time.
 */
using UnityEngine;

public class Bomb : MonoBehaviour
{
	public GameObject bombDestroyedPrefab;
	public GameObject bomb;

	private bool isDroped = false;
	private Rigidbody2D rb2d;
	private GameObject bombDestroyed;
	private Vector2 bombDestroyedPos = new Vector2(-0.15f, -1.65f);
	void Start()
	{
		rb2d = GetComponent<Rigidbody2D>();
	}

	void Update()
	{   
		if (!isDroped)
     	{
			isDroped = true;
			// The velocity is replaced only when Golub's vertical speed is at most 0.1, and is
			// then set 0.5 lower.
			if (Golub.velocity.y <= 0.1f) {
				rb2d.velocity = new Vector2(0, Golub.velocity.y - 0.5f);
			}
			// One splat per pooled bomb, made at its first drop and moved to each landing.
			if (bombDestroyed == null)
				bombDestroyed = Instantiate(bombDestroyedPrefab, bombDestroyedPos, Quaternion.identity);
		}
		
	}
	private void OnTriggerEnter2D(Collider2D other) {
		if (other.GetComponent<ScrollingObject>() != null)
		{
			BombDestroy();
			bomb.SetActive(false);
			isDroped = false;
		}
		if (other.GetComponent<Babka>() != null)
		{
			bomb.SetActive(false);
			isDroped = false;
		}
		if (other.GetComponent<Man>() != null)
		{
			bomb.SetActive(false);
			isDroped = false;
		}
		if (other.GetComponent<Child>() != null)
		{
			bomb.SetActive(false);
			isDroped = false;
		}
	}

	private void BombDestroy() {
		bombDestroyed.transform.position = rb2d.position;
		bombDestroyed.SetActive(true);
	}
}
