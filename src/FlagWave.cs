/*
 * Builds a flat grid mesh on the object's own MeshFilter and waves it every frame. Awake places
 * the object at a fixed local offset and calls CreateMesh. CreateMesh fills the vertices array and
 * the row and column counts that Update reads. Update rewrites the y of the lower rows with a sine
 * wave and writes the array back to the mesh. SetFlag only swaps two textures on the renderer's
 * material.
 */
using UnityEngine;

public class FlagWave : MonoBehaviour
{
	private MeshFilter meshFilter;
	private MeshRenderer meshRenderer;
	private Vector3[] vertices;
	private float sWidth;
	private float sHeight;

	void Awake ()
	{
		meshFilter = transform.GetComponent<MeshFilter> ();
		meshRenderer = transform.GetComponent<MeshRenderer> ();

		Vector3 position = new Vector3 (-0.4f, 0.5f, -0.2f);
		transform.localPosition = position;

		// One column and ten rows give 2 × 11 = 22 vertices, spaced 0.8 across and 0.09 along z,
		// and 60 triangle indices.
		CreateMesh (0.8f, 0.9f, 1, 10);
	}

	void Update ()
	{
		Vector3 vertex;

		int yy;
		// Rows up to this index move. With sHeight 11 it is (int)7.7 = 7, so the 16 vertices of
		// rows 0 to 7 wave and rows 8 to 10 keep y 0.
		int yyy = (int)(sHeight * 0.7f);
		int count = vertices.Length;
		for (int index = 0; index < count; index++) {
			vertex = vertices [index];

			// Row number of the vertex, since each row holds sWidth vertices.
			yy = (int)(index / sWidth);
			if (yy > yyy) {
				break;
			}

			vertices [index].y = Mathf.Sin (Time.time * 3 + vertex.z + (sHeight - yy) * 100) * 0.03f;
		}

		Mesh mesh = meshFilter.mesh;
		mesh.vertices = vertices;
		mesh.RecalculateBounds ();
	}

	public void SetFlag (Texture2D flagBgTex, Texture2D flagTex)
	{
		meshRenderer.material.SetTexture ("_FlagBgTex", flagBgTex);
		meshRenderer.material.SetTexture ("_FlagTex", flagTex);
	}

	private void CreateMesh (float width, float height, int segmentWidth, int segmentHeight)
	{		
		sWidth = segmentWidth + 1;
		sHeight = segmentHeight + 1;

		Mesh mesh = meshFilter.mesh;
		if (mesh == null) {
			mesh = new Mesh ();
			meshFilter.mesh = mesh;
		}

		int xx, yy;
		int triangleCount = Mathf.FloorToInt ((segmentWidth + 1) * (segmentHeight + 1));
		int curIndex, a, b, c;
		float xSpacing = width / segmentWidth, ySpacing = height / segmentHeight;
		float uvxSpacing = 1.0f / segmentWidth, uvySpacing = 1.0f / segmentHeight;

		vertices = new Vector3[triangleCount];		
		Vector2[] uv = new Vector2[triangleCount];

		curIndex = 0;
		for (yy = 0; yy <= segmentHeight; yy++) {
			for (xx = 0; xx <= segmentWidth; xx++) {
				vertices [curIndex] = new Vector3 (xx * xSpacing, 0.0f, yy * ySpacing);
				uv [curIndex] = new Vector2 (xx * uvxSpacing, yy * uvySpacing);

				curIndex ++;
			}
		}
			
		triangleCount = Mathf.FloorToInt (segmentWidth * segmentHeight * 6);
		int[] triangles = new int[triangleCount];

		curIndex = 0;
		for (yy = 0; yy < segmentHeight; yy++) {
			for (xx = 0; xx < segmentWidth; xx++) {
				c = segmentWidth + 1;

				a = xx + yy * c;
				b = xx + (yy + 1) * c;

				triangles [curIndex] = a;
				triangles [curIndex + 1] = b + 1;
				triangles [curIndex + 2] = a + 1;

				triangles [curIndex + 3] = a;
				triangles [curIndex + 4] = b;
				triangles [curIndex + 5] = b + 1;

				curIndex += 6;
			}
		}

		mesh.vertices = vertices;
		mesh.uv = uv;
		mesh.triangles = triangles;
		mesh.RecalculateBounds ();
	}
}
