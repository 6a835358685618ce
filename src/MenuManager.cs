using UnityEngine;

public class MenuManager : MonoBehaviour
{
    public GameObject[] menu;
    // Use this for initialization
	void Start()
    {
	
	}
	
	// Update is called once per frame
	void Update()
    {
	
	}

    /// <summary>
    /// index must be a valid slot in menu. SetActiveRecursively also switches every child.
    /// </summary>
    public void LoadMenu(int index)
    {
        menu[index].SetActiveRecursively(true);
    }

    public void UnLoadMenu(int index)
    {
        menu[index].SetActiveRecursively(false);
    }
}
