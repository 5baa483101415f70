using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds one Vector3 path per stage; Test_Stage_Camera indexes it by stage-1.
/// </summary>
public class Path_Array{

	// 몬스터 여러마리의 데이터를 가지고 있는 부모 배열
	 List<Vector3[]> arr = new List<Vector3[]>();

	public Path_Array(){
	}

	public List<Vector3[]> ARRAY{
		get{ return arr;}
		set{ arr = value;}
	}


	/** LIST 에 특정 LIST의 값을 추가함 */
	public void add( Path_Array data){


		// Appends the array references, so the same arrays are shared with data.
		foreach (Vector3 [] i in data.ARRAY)
		{
			arr.Add (i);
		}
	}


	/** Random Access 함*/
	public void shuffle(){
		Shuffle<Vector3[]> (arr);
	}


	/** Random Access 함 */
	void Shuffle<T>( List<T> list)
	{

		System.Random rnd = new System.Random();
		int n = list.Count;

		// In-place swap shuffle; a list with 0 or 1 item is left unchanged.
		while (n > 1)
		{
			int k = rnd.Next(n);
			n--;
			T temp = list[k];
			list[k] = list[n];
			list[n] = temp;


		}
	}
}
