/*
 * getPath loads the "paths" text asset from Resources and parses it as XML when it exists, and
 * returns a list holding the single point (1, 2).
 */
using UnityEngine;
using System.Collections;
using System.Xml;


public class Path_Parser : MonoBehaviour {

	public Path_Parser(){
	}


	/** path 정보를 얻어옴 */
	public static ArrayList getPath(){

		ArrayList nodes = new ArrayList ();

		TextAsset textAsset =  Resources.Load("paths", typeof(TextAsset)) as TextAsset ;
		if (textAsset != null) {
			Debug.Log ("paths xml read ok"); 
			XmlDocument doc= new XmlDocument();
			// A null resolver stops the parser from fetching external DTDs or entities.
			doc.XmlResolver = null;
			doc.LoadXml( textAsset.ToString() );
			XmlNode rootNode = doc.DocumentElement;

		}
			
		nodes.Add (new nodes (1f, 2f));

		return nodes;
	}
}

public class nodes{

	public nodes(float x, float y){
		this.x = x;
		this.y = y;
	}


	public float x{ get; set; }


	public float y{ get; set; }

}
