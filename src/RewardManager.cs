/*
 * Empty placeholder that holds no state and does nothing when constructed.
 */
using UnityEngine;

public class RewardManager
{
    public RewardManager() { }
}
