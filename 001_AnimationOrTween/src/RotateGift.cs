using UnityEngine;

public class RotateGift : MonoBehaviour {

    

    private Transform thisObj;

    /// <summary>
    /// Rotation speed in degrees per second.
    /// </summary>
    public float rotSpeed = 1.0f;

    public bool useUpAxis = false;

    void Start()

    {

        thisObj = transform; //refererence to our transform

    }



    void Update()

    {

        //rotate our transform about the y axis by amt time

        if(useUpAxis)
            thisObj.Rotate(0, Time.deltaTime*rotSpeed, 0, Space.Self);

        else

            thisObj.Rotate(0, Time.deltaTime*rotSpeed, 0, Space.World); //Rotate about the global y axis by default

    }

}
