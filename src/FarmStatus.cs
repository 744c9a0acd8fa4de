/*
 * Farm save data: the eggs being incubated, an empty list at first.
 */
using System.Collections.Generic;

[System.Serializable]
public class FarmStatus
{
    public List<EggBeingIncubated> Eggs = new List<EggBeingIncubated>();
}
