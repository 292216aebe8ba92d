using UnityEngine;
/// <summary>
/// Lazy singleton. Instance first searches the scene, then creates a hidden holder object if none
/// exists.
/// </summary>
public class SingeltonBase<T> : MonoBehaviour where T : Component {
	
    private static T _instance;
	
    public static T Instance {
        get {
            if (_instance == null) {
				_instance = FindObjectOfType(typeof(T)) as T;
				
                if (_instance == null) {
                    	GameObject gameObject   = new GameObject();
						// The hidden holder is not saved and not shown in the Hierarchy.
						gameObject.hideFlags	= HideFlags.HideInHierarchy | HideFlags.NotEditable | HideFlags.DontSave;
                    	_instance = gameObject.AddComponent(typeof(T)) as T;
                }
            }
            return _instance;
        }
    }
	
	public virtual void Awake()
	{
		// The object survives scene loads. A later duplicate's object is destroyed, so only the
		// first instance stays; the instance that Instance already found is not a duplicate.
		DontDestroyOnLoad(this.gameObject);
		
		if( _instance == null )
			_instance = this as T;
		else if( _instance != this )
			Destroy(this.gameObject);
	}
}
