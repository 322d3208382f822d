using UnityEngine;
using UnityEngine.UI;
public class Version : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Shows the app version set in the player settings.
        GetComponent<Text>().text = Application.version;
    }
}
