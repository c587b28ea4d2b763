/*
 * Scores the player's driving from trigger zones and per-frame checks on the car, reporting each
 * result through the PlayArea found in Start. Zone entries set state that Update or later triggers
 * act on: a Blinker zone leaves a turn check pending, Limit zones set the speed that Update
 * compares against, and a TrafficLight zone arms scoring at the next BrakeSignal. Holding
 * alignment in a parking spot for over two seconds wins, and Water loses. Mode, read from
 * PlayerPrefs, selects the enter and exit rules: modes 1 and 3 score traffic rules, and mode 2
 * starts deer and checks water.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class GameWin : MonoBehaviour {

public bool TrafficLight;
private RCC_CarControllerV3 RCCV3;
private VehicleDrive VD;
private RCC_Settings RCCSettingsInstance;
private RCC_Settings RCCSettings{
	get{ if (RCCSettingsInstance == null) {
			RCCSettingsInstance = RCC_Settings.Instance;
		}
		return RCCSettingsInstance;
	}
}

private TweenScale TurnAround;
private PlayArea PA;
private Transform Parent;
private float angle;
private float ParkTime;
private float BlinkerTime;
/// <summary>
/// False while a Blinker zone awaits its turn check; Update, or leaving a Blinker-tagged zone, sets
/// it back to true.
/// </summary>
public bool Blinker = true;
private float SpeedLimit;
private float LimitTime;
private int Mode;
private bool Solid_Line;
public bool IndicatorOn = false;

	void Start () {
		PA = FindObjectOfType<PlayArea> ();
		Parent = GetComponent<Transform> ();
		Mode = PlayerPrefs.GetInt ("Mode");
		RCCV3 = GetComponentInParent<RCC_CarControllerV3> ();
		// The car's maximum speed, used until a Limit zone replaces it.
		SpeedLimit = RCCV3.maxspeed;
		VD = GetComponentInParent<VehicleDrive> ();
		TurnAround = PA.TurnAround;
	}
	

	void Update () {

		// Turn and speed checks run only above a speed of 3.
		if (VD.Current_Speed > 3f) {
			// Steering must be held for over a second before the pending turn is judged; centring
			// the wheel resets the count.
			if (RCCV3.steerInput > 0) {
				if (!Blinker) {
					BlinkerTime += Time.deltaTime;
					// An indicator matching the steer direction scores one result and any other
					// state scores another; both switch the indicator off and close the check.
					if (RCCV3.indicatorsOn.Equals (RCC_CarControllerV3.IndicatorsOn.Right)) {
						if (BlinkerTime > 1) {
							if (Mode == 1 || Mode == 3)
								PA.MspPrintMethod (6, 100);
							Blinker = true;
							BlinkerTime = 0;
							RCCV3.indicatorsOn = RCC_CarControllerV3.IndicatorsOn.Off;
							PA.Right_IndiClick ();
						}
					} else {
						if (BlinkerTime > 1) {
							if (Mode == 1 || Mode == 3)
								PA.MspPrintMethod (5, -20);
							Blinker = true;
							BlinkerTime = 0;
							RCCV3.indicatorsOn = RCC_CarControllerV3.IndicatorsOn.Off;
							PA.Right_IndiClick ();
						}
					}
				}
			} else if (RCCV3.steerInput < 0) {
				if (!Blinker) {
					BlinkerTime += Time.deltaTime;
					if (RCCV3.indicatorsOn.Equals (RCC_CarControllerV3.IndicatorsOn.Left)) {
						if (BlinkerTime > 1) {
							if (Mode == 1 || Mode == 3)
								PA.MspPrintMethod (6, 100);
							Blinker = true;
							BlinkerTime = 0;
							RCCV3.indicatorsOn = RCC_CarControllerV3.IndicatorsOn.Off;
							PA.Left_IndiClick ();
						}
					} else {
						if (BlinkerTime > 1) {
							if (Mode == 1 || Mode == 3)
								PA.MspPrintMethod (5, -20);
							Blinker = true;
							BlinkerTime = 0;
							RCCV3.indicatorsOn = RCC_CarControllerV3.IndicatorsOn.Off;
							PA.Left_IndiClick ();
						}
					}
				}
			} else {
				BlinkerTime = 0;
			}

			// Each 2.5 seconds over the limit reports once; for example, 6 seconds over a limit of
			// 60 gives two reports. Only limits 45, 60 and 75 report.
			if (VD.Current_Speed > SpeedLimit) {
				LimitTime += Time.deltaTime;
				if (LimitTime > 2.5f) {
					LimitTime = 0;
					if (SpeedLimit.Equals (45)) {
						PA.MspPrintMethod (8, -30);
					} else if (SpeedLimit.Equals (60)) {
						PA.MspPrintMethod (9, -30);
					} else if (SpeedLimit.Equals (75)) {
						PA.MspPrintMethod (10, -30);
					}
				}
			} else if (!LimitTime.Equals (0f)) {
				LimitTime = 0;
			}
		}
	}

	void OnTriggerEnter(Collider Other){


		if (Mode == 1 || Mode == 3) {
			if (Other.CompareTag ("BrakeSignal")) {
				// Scores once per arming; other light types leave the flag armed.
				if (TrafficLight) {					
					TSTrafficLight TSTL = Other.GetComponentInParent<TSTrafficLight> ();
					if (TSTL.lights [TSTL.lightToPlay].lightType == TSTrafficLight.LightType.Red) {
						PA.MspPrintMethod (3, -100);
						TrafficLight = false;
					} else if (TSTL.lights [TSTL.lightToPlay].lightType == TSTrafficLight.LightType.Green) {
						PA.MspPrintMethod (4, 200);
						TrafficLight = false;
					}
				}
			} else if (Other.CompareTag ("TrafficLight")) {
				TrafficLight = true;
			} else if (Other.CompareTag ("Blinker") || Other.CompareTag ("ArrowBlinker")) {
				// Opens no check while an indicator press is still counting.
				if (Blinker && !IndicatorOn) {
					Blinker = false;
				}
			} else if (Other.CompareTag ("OffRoad")) {
				PA.MspPrintMethod (12, -200);
			} else if (Other.CompareTag ("Limit30")) {
				// Each limit zone clears the speeding timer.
				LimitTime = 0f;
				SpeedLimit = 45f;
			} else if (Other.CompareTag ("Limit45")) {
				LimitTime = 0f;
				SpeedLimit = 60f;
			} else if (Other.CompareTag ("Limit60")) {
				LimitTime = 0f;
				SpeedLimit = 75f;
			} else if (Other.CompareTag ("Solid Line")) {
				// Truncated to whole degrees; above 120 reports once and latches until a crossing
				// below 120, while exactly 120 changes nothing.
				angle = (int)Vector3.Angle (-Parent.forward, Other.transform.right);
				if (angle > 120f) {
					if (!Solid_Line) {
						PA.MspPrintMethod (2, -50);
						Solid_Line = true;
					}
				} else if (angle < 120f && Solid_Line) {
					Solid_Line = false;
				}
			} else if (Other.CompareTag ("Water")) {
				PA.GameLoss ();
			} else if (Other.CompareTag ("ParkingPlace")) {
				// Each spot entered counts its two seconds from the start.
				ParkTime = 0;
			} else if (Other.CompareTag ("Demo")) {
				// Advances the demo only from step 27, so re-entry does nothing.
				if (PlayArea.instance.CountDemo == 27) {
					PlayArea.instance.CountDemo += 1;
					PlayArea.instance.PlayAreaMenu.SetActive (false);
					PlayArea.instance.Hands [28].SetActive (true);
				}
			}

		}

		else if(Mode == 2){
			if (Other.CompareTag ("Deer")) {
				angle = Vector3.Angle (Parent.forward, Other.transform.forward);
				if (angle > -5 && angle < 5) {
					Other.GetComponent<DeerTrigger> ().Run ();
				} 
			} else if (Other.CompareTag ("Water")) {
				PA.GameLoss ();
			}
		}
	}


	void OnTriggerExit(Collider Other){

		if (Mode == 1 || Mode == 3) {
			if (Other.CompareTag ("Arrow") || Other.CompareTag ("ArrowBlinker")) {
				Other.GetComponentInParent<Arrow> ().ShowArrow (Other.name);
			} else if (Other.CompareTag ("Blinker")) {
				// Leaving the zone unjudged closes the check with no report.
				if (!Blinker) {
					Blinker = true; 
				}
			}
		}
	}

	/// <summary>
	/// Parking runs in every mode, unlike the enter and exit rules.
	/// </summary>
	void OnTriggerStay(Collider other){

		if (other.CompareTag ("ParkingPlace")) {
			angle = Vector3.Angle (Parent.forward, other.transform.forward);
			if (angle > -5 && angle < 5) {
				ParkTime += Time.deltaTime;
				if (ParkTime > 2f) {
					// Retagging stops this spot from matching again, so the win fires once.
					other.tag = "Untagged";
					PA.GameWin ();
				}
				if (TurnAround.transform.localScale.x > .5f) {
					TurnAround.PlayReverse ();
				}
			} else {
				// The two seconds must be unbroken, so turning out of line starts them again.
				ParkTime = 0;
				// Facing roughly opposite the spot shows the turn-around hint.
				if (angle > 165f && angle < 190f) {
					if (TurnAround.transform.localScale.x < .5f) {
						TurnAround.PlayForward ();
					}
				}
			}
		} else if (TurnAround.transform.localScale.x > .5f) {
			TurnAround.PlayReverse ();
		}
	}

	public void Blinking(){
		IndicatorOn = true;
		// The press counts for two seconds, covering a Blinker zone entered shortly afterwards. A
		// new press starts the two seconds again.
		CancelInvoke ("IndicatorisRunning");
		Invoke ("IndicatorisRunning", 2f);
	}
	void IndicatorisRunning(){
		IndicatorOn = false;
		CancelInvoke ("IndicatorisRunning");
	}


}
