/*
 * Shows only the car object at the index saved under "Car", then raises isSetCar once that is
 * done.
 */
using UnityEngine;

public class SetCars : MonoBehaviour
{
    public GameObject[] CarSet;
    public static bool isSetCar;
    void Awake()
    {
        isSetCar = false;
        ResetSetSkin();
      
    }
    public void ResetSetSkin()
    {
        for (int i = 0; i < CarSet.Length; i++)
		{
            CarSet[i].SetActive(false);
		}

        // The saved value is used directly as the index, and GetInt gives 0 when no "Car" key
        // exists.
        CarSet[PlayerPrefs.GetInt("Car")].SetActive(true);
         
        isSetCar = true;
    }

}
