using UnityEngine;

public class Map_Dragger : MonoBehaviour {

	// 아래에서 변수는 인스펙터가 아닌 코드 상에서 초기화 **
	/* class member */ 
	float dist;
	Vector3 v3OrgMouse;

	public GameObject minimap;
	public GameObject mainmap;

	public Camera mainCamera;


	RectTransform rt; // This minimap_dragger actual size
	RectTransform rt_minimap; // minimap actual size
	RectTransform rt_mainmap; // mainmap actual size

		
	float mainmap_center_pos_x;
	float mainmap_center_pos_y;
	float mainmap_size;

	float minimap_center_pos_x;
	float minimap_center_pos_y;
	float minimap_size;

	float ratio;

	// get current x, y position of minimap dragger ( at this moment, x,y should be made ratio for image 

	float x_ratio_for_mainmap = 0;
	float y_ratio_for_mainmap = 0;

	Plane plane = new Plane(Vector3.up, Vector3.zero); // variable is used to raycast  calculation

	float minimap_pos_gap_x; // preventing minimap_dragger into left_side of minimap 
	float minimap_pos_gap_y; // preventing minimap_dragger into bottom_side of minimap 
	float mainmap_pos_gap_x;

	float minimap_left_border;
	float minimap_up_border;


	float minimap_x_count;

	float dragger_width;
	float dragger_height;



	// Use this for initialization 
	void Start () {

		rt_minimap = minimap.GetComponent<RectTransform>(); // 인스펙터 상에서는 2, 2. **
		rt = GetComponent<RectTransform>();


		// unit2 is half the main map's world width.
		float unit2 = mainmap.GetComponent<Renderer>().bounds.size.x/ 2;

		// Map width divided by half the visible world width. For example, a 40-unit map with size
		// 5 and a 16:9 aspect gives 40/8.89 = 4.5.
		minimap_x_count = unit2 * 2 / (Camera.main.aspect * Camera.main.orthographicSize);

		Debug.Log ("Unit2 Size * 2 / screen = " + unit2*2/ (Camera.main.aspect * Camera.main.orthographicSize)) ;

		// The dragger is the minimap width divided by that count, and the minimap height divided
		// by the orthographic size.
		dragger_width = (rt_minimap.rect.width/minimap_x_count);
		dragger_height = (rt_minimap.rect.height/Camera.main.orthographicSize);

		rt.sizeDelta = new Vector2(dragger_width, dragger_height); // dragger will be made according to power of minimap !!

		rt_mainmap = mainmap.GetComponent<RectTransform> ();
		mainmap_size = mainmap.GetComponent<Renderer> ().bounds.size.x / 2;

		mainmap_pos_gap_x = mainmap.GetComponent<Renderer> ().bounds.size.x/2;

		// 기본 보정값들

		minimap_left_border = Screen.width -dragger_width * minimap_x_count + dragger_width/2 ;
		// Presses above this pixel height are ignored.
		minimap_up_border = dragger_height * (Camera.main.orthographicSize);

		Debug.Log ("Minimap_left Border === !!!! = " + minimap_left_border) ;

		// Pixel spans used below to turn a press position into ratios.
		minimap_pos_gap_x = (dragger_width * minimap_x_count);
		minimap_pos_gap_y = (dragger_height * (Camera.main.orthographicSize));

		Debug.Log ("minimap_pos_gap_x = " + minimap_pos_gap_x) ;


		Debug.Log ("mainmap_size x : " + mainmap_size);

		Debug.Log ("Minimap Position x : " + minimap.transform.position .x + " y : " + minimap.transform.position .y);

		Debug.Log ("Ratio  : " + ratio);


	}

	// Update is called once per frame
	void Update () {
		// GetMouseButton stays true on every frame a button or touch is held, so the dragger
		// follows a drag.
		if (Input.GetMouseButton(0)) 
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			float distance;
			plane.Raycast(ray, out distance);
			v3OrgMouse = ray.GetPoint(distance);

			// OnMouseDown 대신으로 사용한다. 
			if (Input.mousePosition.x < minimap_left_border) {
				return;

			}
			if (Input.mousePosition.y > minimap_up_border) {
				return;

			}
			
			// 마우스를 드래그에서(PC에서는 클릭, 터치패널에서는 터치) minimap이 움직이도록한다 
			transform.position = new Vector3(
				Mathf.Clamp(Input.mousePosition.x, (Screen.width - dragger_width * (minimap_x_count*2)), Screen.width - rt.rect.width/2), 
				Mathf.Clamp(Input.mousePosition.y, dragger_height / 2, minimap_up_border -  dragger_height/2),
				Input.mousePosition.z
			);


			// 마우스 포지션 인풋처리. 마우스 포지션(클릭 => PC, 터치 => 모바일) 값을 처리해준다 

			Debug.Log ("Minimap Dragger Position >> : " + transform.position .x + " y : " + transform.position.y  + " z : " + transform.position.z );
			Debug.Log ("input mouse posistion x : " + Input.mousePosition.x  + "input mouse posistion y : " + Input.mousePosition.y  );


			// 비율구하는 코드 1에서 부터부터 0 사이의 값을 -> 드래저 이미지가 움직이는 width , 또는 높이에 곱해서 비율을 구한다 
			x_ratio_for_mainmap = (Input.mousePosition.x - minimap_left_border) / minimap_pos_gap_x;
			y_ratio_for_mainmap = (Input.mousePosition.y ) / minimap_pos_gap_y;

			Debug.Log ("x_ratio_for_mainmap : " + x_ratio_for_mainmap + " y_ratio_for_mainmap : " + y_ratio_for_mainmap);


			// if ratio is larger than 1 or 0, ratio has to be set again. 


			if(Screen.width - rt.rect.width/2 <= transform.position.x){
				x_ratio_for_mainmap = 1;
			}
			if(minimap_up_border - dragger_height/2 <= transform.position.y){
				y_ratio_for_mainmap = 1;
			}

			Debug.Log ("x_ratio_for_minimap = " + x_ratio_for_mainmap);
		}
	}






	// input.GetMouseButton(0) => click , touch 구별 없이 다 적용된다 . 
}
