/*
 * Base for pooled list rows: ScrollController calls Init once on creation, SetData to fill a row,
 * SetPosition on each layout and Clear when recycling, and Dispose destroys the GameObject.
 */
using UnityEngine;

public abstract class ScrollItem : MonoBehaviour {

    protected ScrollController scrollCtl;


    public virtual void Init(ScrollController scrollCtl) {
        this.scrollCtl = scrollCtl;
    }

    public virtual void SetData(ScrollData data) {

    }

    public virtual void SetPosition(float x, float y) {
        transform.localPosition = new Vector3(x, y, 0f);
    }

    public virtual void Clear() {

    }

    public virtual void Dispose() {
        Clear();
        scrollCtl = null;
        DestroyImmediate(gameObject);
    }
}
