/*
 * Picks a random spawn point and a random roll, then branches on the shared bad-guy group number,
 * the map name and this spawner's lvl to choose what to spawn. A map named BOSS sets the boss flag
 * in any of groups 1 to 6. addBadGuySpawner stores the spawner's coordinates and sizes its hitbox,
 * while spawn reads the shared state in infoSingleton each time it is called.
 */
using UnityEngine;

public class BadGuySpawner : MonoBehaviour {

	#region variables
	public bool boss;
	public int lvl;
	int x;
	int y;

	#endregion

	// Use this for initialization
	void Start () {
	
	}
	
	void update () {
	
	}

	/// <summary>
	/// Stores the coordinates, then sets a 16 by 16 hitbox through the two-argument overload and
	/// leaves centerOrigin to place the origin.
	/// </summary>
	public void addBadGuySpawner(int _x, int _y)
	{
		this.x = _x;
		this.y = _y;

		setHitbox (16, 16);
		centerOrigin ();

	}

	public void spawn()
	{
		// Random.Range with int arguments excludes the upper bound, so rnd is 0 to 99 and a chain
		// such as rnd < 50, rnd < 75, rnd < 100 splits it 50%, 25%, 25%.
		int rnd=Random.Range(0, 100);

		// Candidate points fall in 80..291 on x and 80..191 on y.
		int posRndX = 80+Random.Range(0, 212);
		int posRndY = 80+Random.Range(0, 112);

		// Redraws both coordinates until nothing tagged "solid" is found at the point; there is no
		// retry cap, so the loop ends only when a free spot is drawn.
		while (collide("solid",posRndX,posRndY)) {
			posRndX = 80+Random.Range(0, 212);
			posRndY = 80+Random.Range(0, 112);
		}

		// Each group checks the map name before lvl, and lvl tiers are tested in ascending order,
		// so lvl 3 lands in the lvl < 4 tier and never reaches lvl < 6.
		if(infoSingleton.badguyGroups==1)
		{
			if (infoSingleton.MapName=="BOSS"){
				boss=true;
			}else if(lvl < 2){

				if(rnd < 50){

				}else if(rnd < 100){

				}
				
				
			}else if(lvl < 4){

				if(rnd < 50){

				}else if(rnd < 100){

				}
				
			}else if(lvl < 6){
				
				if(rnd < 50){
					
				}else if(rnd < 75){
					
				}else if(rnd < 100){
					
				}

			}else if(lvl < 100 + infoSingleton.badguyLevel ){
				
				if(rnd < 25){
					
				}
				else if(rnd < 50){
					
				}
				else if(rnd < 75){
					
				}
				else if(rnd < 100){
					
				}

			}
		}else if(infoSingleton.badguyGroups==2){


			if (infoSingleton.MapName=="BOSS"){
				boss=true;
			}else if(lvl < 2){
				
				if(rnd < 50){
					
				}else if(rnd < 100){
					
				}
				
				
			}else if(lvl < 4){
				
				if(rnd < 50){
					
				}else if(rnd < 75){
					
				}else if(rnd < 100){

				}

			}else if(lvl < 100 + infoSingleton.badguyLevel){
				
				if(rnd < 25){
					
				}
				else if(rnd < 50){
					
				}
				else if(rnd < 75){
					
				}
				else if(rnd < 100){
					
				}
			}

		}else if(infoSingleton.badguyGroups==3){

			if (infoSingleton.MapName=="BOSS"){
				boss=true;
			}else if(lvl < 2){
				
				if(rnd < 50){
					
				}else if(rnd < 100){
					
				}
				
				
			}else if(lvl < 4){
				
				if(rnd < 50){
					
				}else if(rnd < 75){
					
				}else if(rnd < 100){

				}
				
			}else if(lvl < 100 + infoSingleton.badguyLevel){
				
				if(rnd < 25){
					
				}
				else if(rnd < 50){
					
				}
				else if(rnd < 75){
					
				}
				else if(rnd < 100){
					
				}
			}

		}else if(infoSingleton.badguyGroups==4){

			if (infoSingleton.MapName=="BOSS"){
				boss=true;
			}else{
				
				if(rnd < 25){
					
				}
				else if(rnd < 50){
					
				}
				else if(rnd < 75){
					
				}
				else if(rnd < 100){
					
				}
			}
		}else if(infoSingleton.badguyGroups==5){
			
			if (infoSingleton.MapName=="BOSS"){
				boss=true;
			}else{
				

			}
		}else if(infoSingleton.badguyGroups==6){
			
			if (infoSingleton.MapName=="BOSS"){
				boss=true;
			}else{
				
				if(rnd < 25){
					
				}
				else if(rnd < 50){
					
				}
				else if(rnd < 75){
					
				}
				else if(rnd < 100){
					
				}
			}
		}

	}

	public void setHitbox(int width, int height, int originX, int originY)
	{
	}
	public void setHitbox(int width, int height)
	{
	}

	public void centerOrigin()
	{
	}

	public GameObject collide(string type, float x, float y)
	{
		return null;
	}
}
