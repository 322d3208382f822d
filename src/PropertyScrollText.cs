/*
 * Floating change label: each frame it moves up 0.8 units and fades toward clear, and it destroys
 * itself once two seconds of updates have passed.
 */
using UnityEngine;
using UnityEngine.UI;

public class PropertyScrollText : MonoBehaviour
{
    private float timer = 0;
    private float timerToDisable = 2;
	
	// Update is called once per frame
	void Update ()
    {
        timer += Time.deltaTime;

        if(timer < timerToDisable)
        {
            GetComponent<RectTransform>().Translate(0, 0.8f,0);
            GetComponent<Text>().color = Color.Lerp(GetComponent<Text>().color, Color.clear, Time.deltaTime * 0.2f);
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
