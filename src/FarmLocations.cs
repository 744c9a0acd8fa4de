/*
 * Maps five fixed name strings to transforms assigned in the inspector; the match is exact and
 * case-sensitive, and any other name returns null.
 */
using UnityEngine;

public class FarmLocations : MonoBehaviour
{
    public Transform GetLocationByName(string name)
    {
        switch (name)
        {
            case "PlotLocation0" : 
                return PlotLocation0;
            case "PlotLocation1":
                return PlotLocation1;
            case "PlotLocation2":
                return PlotLocation2;
            case "HouseLocationLvl1":
                return HouseLocationLvl1;
            case "MonsterHouseLocationLvl1":
                return MonsterHouseLocationLvl1;

            default: return null;
        }
    }


    [SerializeField] Transform PlotLocation0;
    [SerializeField] Transform PlotLocation1;
    [SerializeField] Transform PlotLocation2;
    [SerializeField] Transform HouseLocationLvl1;
    [SerializeField] Transform MonsterHouseLocationLvl1;
}
