using UnityEngine;

/// <summary>
/// Stands for the drop's animation clip, and no more: while the drop's Animator has Play set, the
/// fall goes on at the Animator's speed, and at its end the drop meets the bear's paw when the bear's
/// side is the drop's Position, else the fail trigger.
/// </summary>
public class C_HoneyFall : MonoBehaviour 
{
	public Animator m_bear;
	public GameObject m_catch;
	public GameObject m_fail;
	public float m_Progress;

	void OnEnable ()
	{
		m_Progress = 0f;
	}

	void Update ()
	{
		Animator anim = GetComponent<Animator>();
		if (!anim.GetBool("Play")) return;
		m_Progress += Time.deltaTime * anim.speed;
		if (m_Progress < 1f) return;
		m_Progress = 0f;
		GameObject target = m_bear.GetInteger("side") == anim.GetInteger("Position") ? m_catch : m_fail;
		target.SendMessage("OnTriggerEnter", GetComponent<Collider>());
	}
}
