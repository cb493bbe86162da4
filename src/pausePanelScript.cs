/*
 * Declares a component with no fields or behaviour.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class pausePanelScript : MonoBehaviour
{
    
}
