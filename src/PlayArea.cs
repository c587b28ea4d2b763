using UnityEngine;

public class PlayArea : MonoBehaviour {

public static PlayArea instance;

public int TargetMistakes;
public TweenScale TurnAround;
public GameObject PlayAreaMenu;
public GameObject[] Hands;
public int CountDemo;

// The HUD's messages, indexed by the number that GameWin sends.
public GameObject[] Messages;
public GameObject WinPanel, LossPanel;
public int Score;
public int Mistakes;

private RCC_CarControllerV3 RCCV3;
private GameWin GW;
private bool RightIndicator, LeftIndicator;

	void Awake () {
		instance = this;
	}

	// The spawned vehicle is a bare prefab; its driving scripts are attached here.
	public void SetScripts (GameObject Player) {
		RCCV3 = Player.AddComponent<RCC_CarControllerV3> ();
		Player.AddComponent<VehicleDrive> ();
		GW = Player.AddComponent<GameWin> ();
	}

	// A message with negative points counts as a mistake; one past TargetMistakes loses the round.
	public void MspPrintMethod (int message, int points) {
		foreach (GameObject msg in Messages) {
			msg.SetActive (false);
		}
		Messages [message].SetActive (true);
		Score += points;
		if (points < 0) {
			Mistakes += 1;
			if (Mistakes > TargetMistakes) {
				GameLoss ();
			}
		}
	}

	// Each button switches its indicator; switching on counts for GameWin's next Blinker zone.
	public void Right_IndiClick () {
		RightIndicator = Press (RightIndicator, RCC_CarControllerV3.IndicatorsOn.Right);
	}

	public void Left_IndiClick () {
		LeftIndicator = Press (LeftIndicator, RCC_CarControllerV3.IndicatorsOn.Left);
	}

	bool Press (bool wasOn, RCC_CarControllerV3.IndicatorsOn side) {
		RCCV3.indicatorsOn = wasOn ? RCC_CarControllerV3.IndicatorsOn.Off : side;
		if (!wasOn) {
			GW.Blinking ();
		}
		return !wasOn;
	}

	public void GameWin () {
		PlayAreaMenu.SetActive (false);
		WinPanel.SetActive (true);
	}

	public void GameLoss () {
		PlayAreaMenu.SetActive (false);
		LossPanel.SetActive (true);
	}
}
