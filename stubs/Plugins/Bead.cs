// Stand-in for the Bead ad plug-in: keeps the id it was initialised with and counts the ads shown once
// initialised.
using UnityEngine;

public class UnityBeadSDK
{
	public static string InitializedId;
	public static int ShowCount;

	public void initializeBead480AD (string id) { InitializedId = id; ShowCount = 0; }

	public void show480AD () {
		if (InitializedId != null) ShowCount++;
	}
}
