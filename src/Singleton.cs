using UnityEngine;

/// <summary>
/// The one T of the loaded scene: set when that T awakes, so a newly loaded scene's own T replaces the old one.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	public static T Instance { get; private set; }

	protected void Awake()
	{
		Instance = this as T;
	}
}
