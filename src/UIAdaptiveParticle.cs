/*
 * Scales particle systems to the UI camera once at start and sets their render queue. If none were
 * assigned, it collects every system in its children. It multiplies start size, speed and rotation
 * by the camera's orthographic size divided by 1.2, then writes renderQueue into each renderer's
 * shared material.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIAdaptiveParticle : MonoBehaviour
{
    public int renderQueue = 3000;
    public List<ParticleSystem> _PsList = new List<ParticleSystem>();
	// Use this for initialization
	void Start () 
    {
        if (_PsList.Count == 0)
        {
            ParticleSystem[] pfs = transform.GetComponentsInChildren<ParticleSystem>();
            for (int i = 0; i < pfs.Length; ++i)
            {
                _PsList.Add(pfs[i]);
            }
        }

        // Orthographic size 1.2 gives a rate of 1 and no change; 2.4 doubles each value.
        float rate = UIManager.UICamera.orthographicSize / 1.2f;
        for (int i = 0; i < _PsList.Count; ++i )
        {
            _PsList[i].startSize *= rate;
            _PsList[i].startSpeed *= rate;
            _PsList[i].startRotation *= rate;
        }

        SetRenderQueue();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void SetRenderQueue()
    {
        for (int i = 0; i < _PsList.Count; ++i )
        {
            Renderer r = _PsList[i].GetComponent<Renderer>();
            if (r != null)
            {
                // sharedMaterial is the material asset itself, so every renderer using it gets
                // this queue.
                r.sharedMaterial.renderQueue = renderQueue;
            }
        }
    }
}
