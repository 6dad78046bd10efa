/*
 * When a Player-tagged collider leaves this trigger, hides this scenery piece and asks
 * EnviromentControl to move the next piece ahead.
 */
using UnityEngine;

public class EnviromentCollider : MonoBehaviour
{
    public EnviromentObject enviromentObject;


	void OnTriggerExit(Collider coll)
	{
        if(coll.gameObject.tag == "Player")
        {
            enviromentObject.Hide();
            EnviromentControl.instance.CreateNewEnviroment();
        }
	}
}
