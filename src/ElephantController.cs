using UnityEngine;

public class ElephantController : AniFatherController
{
    /// <summary>
    /// This empty Start is the one Unity calls for this component, so the base Start never runs
    /// here. The shared clip table must come from another instance; the base OnEnable still takes
    /// this animal's AudioSource.
    /// </summary>
    void Start()
    {

    }
}
