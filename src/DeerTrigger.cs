/*
 * Starts every assigned deer running when Run is called.
 */
using UnityEngine;

public class DeerTrigger : MonoBehaviour {

public DeerRun[] Deers;
public void Run() {
	foreach (var deer in Deers) {
		deer.RunDeer();
	}
}

}
