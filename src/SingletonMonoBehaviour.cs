/*
 * Gives each subclass a static Instance that finds the first active object of its type on first
 * use and caches it. If none exists, it logs an error and returns null, and the search runs again
 * on the next access. Subclasses use this lookup in Awake to discard duplicates.
 */
using UnityEngine;

public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
    // ゲームオブジェクトにアタッチされているインスタンスを入れる
    private static T instance;

    // インスタンスを他のスクリプトから参照できるようにする
    public static T Instance {
        get {
            // instanceにまだゲームオブジェクトにアタッチされているインスタンスが入っていない時
            if (instance == null){
                // Unity objects that have been destroyed compare equal to null, so a destroyed
                // instance also triggers a fresh search.
                instance = (T)FindObjectOfType(typeof(T));
                // FindObjectOfTypeで見つからなかった場合エラーログを出力
                if (instance == null){
                    Debug.LogError(typeof(T) + "is nothing");
                }
            }
            // ゲームオブジェクトにアタッチされているインスタンスを返す
            return instance;
        }
    }
}
