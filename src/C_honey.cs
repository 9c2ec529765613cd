/*
 * Controls one falling drop by setting its Animator's Play, Mode and Position parameters and its
 * world position for NewBearGameController.
 */
using UnityEngine;

public class C_honey : MonoBehaviour 
{
	public Animator ma_Animator;

	public void f_setanimation(bool b)
	{
		ma_Animator.SetBool("Play", b);
	}
	
	public void f_SetMod(bool b)
	{
		ma_Animator.SetBool("Mode", b);
	}
	public void f_setpos (Vector3 pos)
	{
		transform.position = pos;
	}

	public void f_Reset()
	{
		ma_Animator.SetInteger("Position", -1);
	}
}
