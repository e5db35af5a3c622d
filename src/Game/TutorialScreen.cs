/*
 * Places a tutorial arrow and a localized step description for the current GameData.TutorialStep.
 * Start fills parallel lists of arrow positions and rotations, and changeStepInfo reads both at
 * the step index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class TutorialScreen : MonoBehaviour {
	private Text tutorialStepDescription;
	private Image tutorialArrow;
	/// <summary>
	/// Start appends five entries to each list. Any entries already set on the component come first
	/// and shift which step uses which entry.
	/// </summary>
	public List<Vector3> arrowPositions = new List<Vector3>();
	public List<Vector3> arrowRotations = new List<Vector3>();

	void Start() {
		arrowPositions.Add(new Vector3(130, 200));
		arrowPositions.Add(new Vector3(-200, -70));
		arrowPositions.Add(new Vector3(-300, 120));
		arrowPositions.Add(new Vector3(-60, 20));
		arrowPositions.Add(new Vector3(-75, 110));

		// A Y rotation of 180 mirrors the arrow horizontally, and Z then tilts it. Each rotation
		// pairs with the position at the same index.
		arrowRotations.Add(new Vector3(0, 180, 40)); 
		arrowRotations.Add(new Vector3(0, 180, 0)); 
		arrowRotations.Add(new Vector3(0, 0, 0)); 
		arrowRotations.Add(new Vector3(0, 180, 40)); 
		arrowRotations.Add(new Vector3(0, 180, 0)); 

		tutorialStepDescription = GameObject.Find ("Text").GetComponent<Text> ();
		tutorialArrow = GameObject.Find ("Arrow").GetComponent<Image> ();
		
		changeStepInfo();
	}

	/// <summary>
	/// Public, so it can be called again after GameData.TutorialStep changes to move the arrow and
	/// swap the text.
	/// </summary>
	public void changeStepInfo() {
		// Past the last entry, the arrow and text stay as they were.
		if(GameData.TutorialStep >= arrowPositions.Count) {
			return;
		} 
		tutorialArrow.GetComponent<RectTransform>().localPosition = arrowPositions[GameData.TutorialStep];
        tutorialArrow.GetComponent<RectTransform>().localRotation = Quaternion.Euler(arrowRotations[GameData.TutorialStep]);
		// The key is built from the step number, so step 2 reads "tutorial_step_2".
		tutorialStepDescription.text = LanguageManager.GetValue ("tutorial_step_" + GameData.TutorialStep);
	}
}
