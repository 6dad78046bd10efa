/*
 * Holds waypoints for menu pets. getRandomPath returns one at random; the integer Range upper
 * bound is excluded, so every index is valid, but lstPath must not be empty.
 */
using UnityEngine;

public class PathMove : MonoBehaviour
{
    public static PathMove instance;

    public Transform[] lstPath;
    // Use this for initialization
    void Awake()
    {
        instance = this;
    }

    public Vector3 getRandomPath()
    {
        return lstPath[Random.Range(0, lstPath.Length)].position;
    }
}
