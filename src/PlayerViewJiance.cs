/*
 * Handles the trigger volume of a player or of a captured unit, on behalf of its owning player
 * m_player. While the game runs, touching a "Computer" unit recruits it. Touching a "Role" unit
 * steals it from its current owner when canCatch allows. Touching a "Player" may kill that player
 * when canKill allows. A recruited unit's own detector is given the same owner, tag and layer, so
 * it captures for that player too.
 */
using UnityEngine;

public class PlayerViewJiance : MonoBehaviour
{
    public Transform	m_mainObj;
    public PlayerView	m_player;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

    void OnTriggerEnter(Collider collider)
    {
		// Nothing happens unless the game view is running. This depends on MainMenu.m_MainMenu
		// already being set.
		if(MainMenu.m_MainMenu.m_gameView.m_isRun){
			if(collider.transform.tag.Equals("Computer")){
				ComputerView	co = collider.transform.GetComponent<ComputerView>();
				co.m_flowObj = m_mainObj;
				// Retagging as "Role" sends later contacts with this unit to the steal branch
				// instead of the recruit branch.
				co.transform.tag = "Role";
				co.doRun();
                co.changeColor(m_player.m_playerColorInd);
                co.gameObject.layer = 11;
                co.showEffect();
                
                // Copying owner, follow target, tag and layer to the captured unit's detector
                // makes it behave like this one.
                co.m_jiance.GetComponent<PlayerViewJiance>().m_player	= m_player;
                co.m_jiance.GetComponent<PlayerViewJiance>().m_mainObj	= m_mainObj;
                co.m_jiance.tag	= transform.tag;
                co.m_jiance.gameObject.layer	= gameObject.layer;
				
				MainGame.m_MainGame.addCatch(m_player.m_playerInd,1);
				
			}else if(collider.transform.tag.Equals("Role")){
				ComputerView	co = collider.transform.GetComponent<ComputerView>();
				int temp	= m_player.m_playerInd;
				// The previous owner is read from the current follow target before m_flowObj is
				// overwritten below.
				int temp1	= co.m_flowObj.GetComponent<PlayerView>().m_playerInd;
				if(MainMenu.m_MainMenu.m_gameView.canCatch(temp,temp1)){
					co.m_flowObj = m_mainObj;
					co.transform.tag = "Role";
					co.doRun();
	                co.changeColor(m_player.m_playerColorInd);
                	co.gameObject.layer = 11;
					
	                co.m_jiance.GetComponent<PlayerViewJiance>().m_player	= m_player;
	                co.m_jiance.GetComponent<PlayerViewJiance>().m_mainObj	= m_mainObj;
	                co.m_jiance.tag	= transform.tag;
	                co.m_jiance.gameObject.layer	= gameObject.layer;

	                MainGame.m_MainGame.addCatch(m_player.m_playerInd,1);
					// A steal moves one unit of the count: +1 for the new owner and -1 for the old
					// one.
					MainGame.m_MainGame.addCatch(temp1,-1);
				}
			}else if(collider.transform.tag.Equals("Player")){
				PlayerView	p = collider.transform.GetComponent<PlayerView>();
				int temp	= m_player.m_playerInd;
				int temp1	= p.m_playerInd;
				if(MainGame.m_MainGame.canKill(temp1)){
					p.doKill();
					// Index 0 gets extra handling. Killing as index 0 calls killComp and a 100
					// vibration; being killed as index 0 calls killByComp.
					if(temp == 0){
						MainGame.m_MainGame.killComp(temp1);
                        ControlsBase<AndroidControl>.Instance.PlayShock(100);
					}
					if(temp1 == 0){
						MainGame.m_MainGame.killByComp(temp);
					}
				}
			}
		}
    }
}
