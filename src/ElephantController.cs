using UnityEngine;

public class ElephantController : AniFatherController
{
    /// <summary>
    /// This empty Start is the one Unity calls for this component, so the base Start never runs
    /// here. The shared clip table and AudioSource must come from another instance.
    /// </summary>
    void Start()
    {

    }
}
