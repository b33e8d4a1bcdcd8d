/*
 * Generic base class that gives each derived MonoBehaviour type T its own static Instance
 * property.
 */
using UnityEngine;
/// <summary>
/// MonoBehaviourのシングルトンクラス
/// </summary>
/// <remarks>
/// 使い方<br/>
/// class Hoge : SingletonMonoBehaviourをクラスを継承して作成してください。
/// </remarks>


public class MonoBehaviourSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance = null;

	public static T Instance
	{
		get
		{
			return instance;
		}
	}

}
