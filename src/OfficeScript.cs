/*
 * Holds the office's employees and its DevEngine, which Awake creates; fire drops an employee and
 * destroys its object.
 */
using System.Collections.Generic;
using UnityEngine;

public class OfficeScript : MonoBehaviour {
	public List<BodyScript> employees = new List<BodyScript>();
	public DevEngine devEngine;

	void Awake() {
		devEngine = new DevEngine(this);
	}

	public void fire(GameObject employee) {
		employees.RemoveAll(e => e.gameObject == employee);
		Destroy(employee);
	}
}
