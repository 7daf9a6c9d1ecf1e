/*
 * Component with empty Start and Update hooks, so it adds no behaviour.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Xml.Serialization;

public class SaveTools : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {

    }
}
