/*
 * Once per second, shows frame rate and total vertex and triangle counts of all active mesh
 * filters and skinned meshes in this object's GUI text.
 */
using UnityEngine; 
using System.Collections;

public class _Debug_FrameRate_ETC : MonoBehaviour
{ 	
	void Start () 
	{
		StartCoroutine(GetDeltaTime());
	}
	
	IEnumerator GetDeltaTime ()
	{
		int vertices = 0;
		int tris = 0;
		while(true)
		{
			
			yield return new WaitForSeconds(1);
			// Totals reset each pass, so they reflect the current scene rather than accumulating.
			vertices = 0; 
			tris = 0;
			MeshFilter[] allMeshFilters = (MeshFilter[]) FindObjectsOfType (typeof(MeshFilter));
			SkinnedMeshRenderer[] allSkinnedMeshes = (SkinnedMeshRenderer[]) FindObjectsOfType (typeof(SkinnedMeshRenderer));
			
			foreach(MeshFilter MF in allMeshFilters)
			{
				if(MF.sharedMesh)
				{
					vertices += MF.sharedMesh.vertexCount;
					// The index array holds three entries per triangle, so 36 indices give 12
					// triangles.
					tris += (MF.sharedMesh.triangles.Length / 3);
				}
			}
			
			foreach(SkinnedMeshRenderer SMR in allSkinnedMeshes)
			{
				if(SMR.sharedMesh)
				{
					vertices += SMR.sharedMesh.vertexCount;
					tris += (SMR.sharedMesh.triangles.Length / 3);
				}
			}  
			
			guiText.text ="Frame Rate: " + (1/Time.deltaTime) + "\nVertex count: " + vertices + "\nTriangle count: " + tris;
		}
	}
} 
