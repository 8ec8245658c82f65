/*
 * Unity component for a building grid cell that shows or hides its child frame. The frame is
 * tinted green normally and red when selected. Awake looks the child up once; if it is missing,
 * ShowGo and HideGo return early.
 */
using System;
using UnityEngine;

public class GridData : MonoBehaviour
{
    public eBuildingGrid Type;
    public int Num;

    private GameObject gridFrameGo;

    private Transform gridFrameTf;

    private Material gridFrameMat;

    private GameObject floor;

    void Awake()
    {
        gridFrameTf = transform.Find("GridFrame");
        if (gridFrameTf != null)
        {
            gridFrameGo = gridFrameTf.gameObject;
            gridFrameGo.SetActive(false);
            // Reading .material gives this renderer its own material instance, so tinting one grid
            // does not recolor others.
            gridFrameMat = gridFrameGo.GetComponent<MeshRenderer>().material;
            ResetParameter();
        }
    }

    public void ShowGo()
    {
        if (gridFrameGo == null) { return; }
        // Raises the frame to 0.5 only for resource slots that already hold a building; HideGo
        // lowers it back to 0.
        if (Type == eBuildingGrid.Res && DatabaseManager.BuildingDatabase.HasBuilding(Num))
        {
            gridFrameTf.SetLocalPositionY(0.5f);
        }
        gridFrameGo.SetActive(true);
        ResetParameter();
    }

    public void HideGo()
    {
        if (gridFrameGo == null) { return; }
        gridFrameTf.SetLocalPositionY(0);
        gridFrameGo.SetActive(false);
        ResetParameter();
    }

    void ResetParameter()
    {
        SelectThisGrid(false);
    }

    public void SelectThisGrid(bool isSelect = true)
    {
        gridFrameMat.color = isSelect ? Color.red : Color.green;
    }
}
