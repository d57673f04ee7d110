/*
 * Declares a class whose only members are two empty parameterless methods.
 */
using UnityEngine;

public class GameScheduleData  {

    void Start () {
        
    }
    
    void Update () {
        
    }
}
