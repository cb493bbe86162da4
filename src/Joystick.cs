/*
 * Forwards on-screen button presses to the playerScript on the object named "red ball". This
 * button's own object name decides whether pressing sets the move-left, move-right or jump flag.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Joystick : MonoBehaviour, IPointerUpHandler, IPointerDownHandler{
	private playerScript player;




	void Awake()
	{
		player = GameObject.Find("red ball").GetComponent<playerScript>();
	}
	public void OnPointerDown(PointerEventData data)
	{
		if (gameObject.name == "LeftBtn") //move left
		{
			player.SetMoveLeft(true);
			Debug.Log("Left");
		}
		if (gameObject.name == "RightBtn") //moveright
		{
			player.SetMoveRight(true);
			Debug.Log("Right");
		}
		if (gameObject.name == "JumpBtn") 
		{
			player.SetJump(true);
		}
	}
	public void OnPointerUp(PointerEventData data)
	{
		// Releasing either move button clears both directions. Releasing any other button, not
		// only the jump one, clears the jump flag.
		if (gameObject.name == "LeftBtn" || gameObject.name == "RightBtn")
		{
			player.stopMoving();
		}
		else
		{
			player.SetJump(false);
		}
	}


}
