/*
 * Sends its NavMeshAgent toward the object tagged Player, looking up both again and setting the
 * destination in Start and then on every frame.
 */
using UnityEngine;

[System.Serializable]
public class NawMeshScriptBots : MonoBehaviour
{
public virtual void Start () {
	Transform player = GameObject.FindGameObjectWithTag ("Player").transform;
	NavMeshAgent agent = (NavMeshAgent)GetComponent(typeof(NavMeshAgent));
	agent.destination = player.position;
}

public virtual void Update () {
	Transform player = GameObject.FindGameObjectWithTag ("Player").transform;
	NavMeshAgent agent = (NavMeshAgent)GetComponent(typeof(NavMeshAgent));
	agent.destination = player.position;
}
}
