using UnityEngine;

/// <summary>
/// Sets up its child blood object when a target appears, and swaps the target for its blood when
/// the target is removed.
/// </summary>
public class TargetScript : MonoBehaviour
{
    GameObject blood;

    // Start is called before the first frame update
    void Start()
    {
        // The first child must be the blood object. A target with no children throws here.
        blood = gameObject.transform.GetChild(0).gameObject;
        blood.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ActivateBlood()
    {
        blood.SetActive(true);
        // Detached before the target is moved and deactivated. As a child it would be disabled
        // along with the target and carried along by the move.
        blood.transform.parent = null;
        transform.position += new Vector3(999f, 999f, 999f);
        gameObject.SetActive(false);
    }
}
