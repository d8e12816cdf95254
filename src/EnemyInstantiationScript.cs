/*
 * Awake spawns the opponent prefab named after ControllerScript.team2 under this object, scales
 * and places it, then starts its idle animation.
 */
using UnityEngine;

public class EnemyInstantiationScript : MonoBehaviour {

	// Use this for initialization
	void Awake () {

        GameObject go=Instantiate(Resources.Load("Prefabs/Opponents/Opponent_" + ControllerScript.team2)) as GameObject;
        // playIdleAnimation finds the model by this name with transform.Find, so renaming it
        // breaks that lookup.
        go.name = "mixamorig:Hips";
        go.transform.parent = gameObject.transform;

        go.transform.localScale = new Vector3(0.8372937f, 0.8372937f, 0.8372937f);
        go.transform.localPosition = new Vector3(0, 1.142179f, 0);
        go.transform.eulerAngles = new Vector3(0, 0.0001f, 0);
        gameObject.SendMessage("playIdleAnimation");
    }

    void playIdleAnimation()
    {
        transform.Find("mixamorig:Hips").GetComponent<Animator>().Play("Idle");
    }
}
