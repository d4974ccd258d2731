/*
 * A trigger tagged cargodel shows the current Pizza object and hides the HUD until Objectives runs
 * three seconds later; any other trigger only updates the objective count.
 */
using UnityEngine;
public class AnimatioAndObjectivesControl : MonoBehaviour
{
	private int animcount;
	public TargetObjectives objectives;
	public GameObject hCameraScript;
	public GameObject hud;
	private void Start()
	{
	}
	private void OnTriggerEnter(Collider collider)
	{
		Debug.Log(" Collider" + collider.gameObject.name);
		if (collider.gameObject.tag == "cargodel")
		{
			Debug.Log("CargoDel");
			objectives.Pizza[animcount].SetActive(true);
			hud.SetActive(false);
			Invoke("Objectives", 3f);
		}
		else
		{
			objectives.updateCount();
		}
	}
	private void PizzaAnim(float time)
	{
		Invoke("Objectives", 2f);
	}
	private void Objectives()
	{
		hud.SetActive(true);
		objectives.updateCount();
		if (objectives.getNextObjective() != null)
		{
			// The Pizza index advances only while another objective remains, so the last Pizza
			// object stays shown.
			objectives.Pizza[animcount].SetActive(false);
			animcount++;
		}
	}
}
