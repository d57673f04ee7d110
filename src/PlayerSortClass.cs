/*
 * Pairs an index and a team group number with a BPlayerCardBaseInfo that is created for each
 * instance.
 */
using UnityEngine;

public class PlayerSortClass
{
    public int idx;
    public int teamGroup;
    public BPlayerCardBaseInfo PlayerBaseInfo = new BPlayerCardBaseInfo();
}
