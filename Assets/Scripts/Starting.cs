/*
 * Starts loading the scene at build index 1 asynchronously on startup.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Starting : MonoBehaviour
{
    public IEnumerator Start()
    {
        AsyncOperation async = Application.LoadLevelAsync(1);
        yield return async;
    }
}
