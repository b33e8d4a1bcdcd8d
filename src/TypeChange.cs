/*
 * Shows the playfield and UI set for the chosen play type. On Awake it hides every Cyling and
 * UIButton object, maps GameManager.Type to an index and activates only the entry at that index in
 * each array. The two VS types also set GameManager.Vs.
 */
using UnityEngine;

public class TypeChange : MonoBehaviour {

	public GameObject[] Cyling = new GameObject[3];
	public GameObject[] UIButton = new GameObject[3];
	
	/// <summary>
	/// Hiding must come first, or a set left active in the scene would stay visible next to the
	/// selected one.
	/// </summary>
	void Awake(){
		UiDes();
		CylingFormat();
		TypeSelect();
	}

	void Update () { }

	void CylingFormat(){
		for(int i = 0; i < Cyling.Length; i++) Cyling[i].SetActive(false);
	}

	void UiDes(){
		for(int i = 0; i < UIButton.Length; i++) UIButton[i].SetActive(false);
	}

	void TypeSelect(){
		// An empty or unmatched Type string keeps index 0.
		int type = 0;
		switch (SingletonMonoBehaviour<GameManager>.Instance.Type)
		{
			case "Type1A": type = 0; break;
			case "Type2A": type = 1; break;
			case "Type4": type = 3; break;
			// Type2BVS and Type4VS are the only cases that set Vs. Type4 uses the same index 3 as
			// Type4VS.
			case "Type2BVS": type = 2; SingletonMonoBehaviour<GameManager>.Instance.Vs = true; break;
			case "Type4VS": type = 3; SingletonMonoBehaviour<GameManager>.Instance.Vs = true; break;
		}
		TypeCylingSelect(type);
		TypeUi(type);
	}

	void TypeCylingSelect(int num){
		Cyling[num].SetActive(true);
	}

	void TypeUi(int num){
		UIButton[num].SetActive(true);
	}
}
