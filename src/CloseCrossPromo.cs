/*
 * Hides the parent of this component's GameObject when Close runs.
 */
using UnityEngine;
using UnityEngine.UI;


public class CloseCrossPromo : MonoBehaviour
{

	void Start ()
	{
		
	}


	public void Close()
	{
		// Deactivating the parent also hides this object and its siblings.
		gameObject.transform.parent.transform.gameObject.SetActive(false);
	}

}
