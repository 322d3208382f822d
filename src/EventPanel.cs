/*
 * Eases the panel toward full scale while ifSpread is set, and otherwise shrinks it, snapping to
 * zero and deactivating once scale x reaches 0.05.
 */
using UnityEngine;

public class EventPanel : MonoBehaviour {
	public bool ifSpread;

	// Update is called once per frame
	void Update () {
		if (ifSpread)
        {
			transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(1, 1, 1), Time.deltaTime * 8);
		}
        else
        {
			transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(0, 0, 0), Time.deltaTime * 8);
			if (transform.localScale.x <= 0.05)
            {
				transform.localScale = new Vector3(0, 0, 0);
				gameObject.SetActive(false);
            }
		}
	}
}
