/*
 * Holds game-wide counters as static fields, so every script reads and writes one shared set
 * without needing an instance. There are two groups: fields named with Rouge and Vert, and
 * uppercase fields split into ally counters and R-suffixed hostile counters. calculStat rebuilds
 * the four TOTAL fields from the per-type counts, so it must run after those counts change and
 * before the totals are read. resetStat zeroes victoire and the uppercase group but leaves the
 * Rouge and Vert fields as they are.
 */
using UnityEngine;

public class Statistiques : MonoBehaviour {

		public static int victoire;
		
static public int vaisseauxRougeKilled;
static public int vaisseauxRougeCreated;
static public int ressourceRougeTotal;
static public int ressourceRougeUsed;
static public int pvMothershipRougeTotal;
		
static public int vaisseauxVertKilled;
static public int vaisseauxVertCreated;
static public int ressourceVertTotal;
static public int ressourceVertUsed;
static public int pvMothershipVertTotal;
		
//ally
static public int PVMOV;
static public int RESMOV;
static public int FIGHTER_KILLED;
    																static public int INTERCEPTOR_KILLED;
    																static public int BOMBER_KILLED;
static public int CRUISER_KILLED;
    																static public int TOTAL_KILLED;
    																static public int FIGHTER_DONE;
    																static public int INTERCEPTOR_DONE;
    																static public int BOMBER_DONE;
    																static public int CRUISER_DONE;
    																static public int TOTAL_SHIP_DONE;

//hostile    																
static public int PVMOR;
static public int RESMOR;
static public int FIGHTER_R_KILLED;
    																	
static public int INTERCEPTOR_R_KILLED;
    																	
static public int BOMBER_R_KILLED;
static public int CRUISER_R_KILLED;
    																	

static public int TOTAL_R_KILLED;
    																	
static public int FIGHTER_R_DONE;
    																	
static public int INTERCEPTOR_R_DONE;
    																
static public int BOMBER_R_DONE;
static public int CRUISER_R_DONE;
    																
static public int TOTAL_SHIP_R_DONE;


static public void calculStat()
{
// Totals are overwritten, not added to: 2 fighters, 1 interceptor, 0 bombers and 3 cruisers killed
// give TOTAL_KILLED 6.
TOTAL_KILLED = FIGHTER_KILLED + INTERCEPTOR_KILLED + BOMBER_KILLED + CRUISER_KILLED;
TOTAL_R_KILLED = FIGHTER_R_KILLED + INTERCEPTOR_R_KILLED + BOMBER_R_KILLED + CRUISER_R_KILLED;
TOTAL_SHIP_DONE = FIGHTER_DONE + INTERCEPTOR_DONE + BOMBER_DONE + CRUISER_DONE;
TOTAL_SHIP_R_DONE = FIGHTER_R_DONE + INTERCEPTOR_R_DONE + BOMBER_R_DONE + CRUISER_R_DONE;
}

static public void resetStat()
{
// Static fields keep their values across scene loads, so this must be called before a new count
// starts.
victoire = 0;
PVMOV = 0;
RESMOV = 0;
FIGHTER_KILLED = 0;
INTERCEPTOR_KILLED = 0;
BOMBER_KILLED = 0;
CRUISER_KILLED = 0;
TOTAL_KILLED = 0;
FIGHTER_DONE = 0;
INTERCEPTOR_DONE = 0;
BOMBER_DONE = 0;
CRUISER_DONE = 0;
TOTAL_SHIP_DONE = 0;
PVMOR = 0;
RESMOR = 0;
FIGHTER_R_KILLED = 0;
INTERCEPTOR_R_KILLED = 0;
BOMBER_R_KILLED = 0;
CRUISER_R_KILLED = 0;
TOTAL_R_KILLED = 0;
FIGHTER_R_DONE = 0;
INTERCEPTOR_R_DONE = 0;
BOMBER_R_DONE = 0;
CRUISER_R_DONE = 0;
TOTAL_SHIP_R_DONE = 0;
}
}
