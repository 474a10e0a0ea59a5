/*
 * Drives a scrolling character that picks a random throw velocity from GameControl and random
 * animator values once per cycle. It drops its food object when its x falls below the throw
 * distance while x is still above 0. The first Bomb hit reports an unscore. Past x = -4 it clears
 * its flags and deactivates the babka object, so the next cycle picks new values.
 */
using UnityEngine;

public class Babka : MonoBehaviour
{
	public GameObject kormPref;
	public GameObject babka;

	private Rigidbody2D rb2d;
	private Animator anim;
	private GameObject korm;
	private bool isDead = false;
	private bool isDrop = false;
	private bool isChoosed = false;
	private Vector2 dropValue;

	void Start()
	{
		rb2d = GetComponent<Rigidbody2D>();
		anim = GetComponent<Animator>();

		// The food object is made once here, and Drop only moves and reactivates it.
		korm = Instantiate(kormPref, rb2d.position, Quaternion.identity);
		
	}

	void Update()
	{
		if (!isChoosed) {
			dropValue = GameControl.instance.getRandThrowVel();
			chooseAnim(); 
			isChoosed = true;
		}

		if (rb2d.position.x < GameControl.instance.getDistanseForThrow(dropValue) && !isDrop) {
			if (rb2d.position.x > 0) {
				isDrop = true;
			    Drop();
			}
		}

		if (GameControl.instance.gameOver)
		{
			anim.enabled = false;
		}
		else
		{
			anim.enabled = true;
		}
		if (rb2d.position.x < -4)
		{
			isDead = false;
			isDrop = false;
			isChoosed = false;
			anim.SetBool("isDead", false);
			babka.SetActive(false);
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.GetComponent<Bomb>() != null && !isDead)
		{
			GameControl.instance.BirdUnScored();
			isDead = true;
			anim.SetBool("isDead", true);
		}
	}

	public void Drop() {
		GameControl.instance.saveSpeedThrow(dropValue);
		korm.transform.position = rb2d.position;
		korm.SetActive(true);
		anim.SetTrigger("drop");
	}

	private void chooseAnim() {
		int animChoice = Random.Range(0, 2);
		int view = Random.Range(0, 2);
		anim.SetInteger("view", view);
		anim.SetInteger("chooseAnim", animChoice);
	}
}
