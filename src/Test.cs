using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Prints x every frame; xxx prints a fixed number.
/// </summary>
public class Test : MonoBehaviour
{
    public float x= 0;
    public float y = 0;
    // Start is called before the first frame update
    void Start()
    {
        
    }

  

    // Update is called once per frame
    void Update()
    {   
        
        print("x:" + x);
    }

	
	public void xxx()
	{
		print(1231245);
	}
}
