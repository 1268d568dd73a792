using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An in-game calendar that advances only while health.StatsCanDrop is true. It is frozen during
/// shop trips and door transitions.
/// </summary>
public class time : MonoBehaviour
{
    private int pauseTime; // compteur de frames avant de passer au jour suivant
    Text day_text;
    Text year_text;

    int currentDay = 1;  // juste initiate la journée pour X mois
    int nbJourMois = 31; // Nombre de jours du mois en cours
    static int currentMonth = 6; // Mois en cours
    static int currentYear = 1; // Année en cours STATIQUE POUR QU4IL SOIT RAFRAICHI DANS STATDATABASE
    /// <summary>
    /// This starts equal to currentMonth, so no payout happens on the first frame.
    /// </summary>
    int lastMonth = currentMonth; // pour un petit changement saisonnier

    public static int monthlyBS = 550;		// fixe à chaque mois
    public static int monthlyCost = 340; // fixe à chaque mois

    string[] monthText = {"", "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December"};
    void Start()
    {

    }

    void FixedUpdate()
    {
        if (health.StatsCanDrop) // si perd de la vie normalement il perd ses stats
        {
          // A day passes every 61 fixed steps, because the check is > 60.
          pauseTime++;
          // The payout happens on the step after the month rolls over. It nets 550 minus the cost,
          // for example 550 - 340 = 210. In January the rent rises by 15 only after that month's
          // payout, for example to 355.
          if (lastMonth != currentMonth){
            // The season changes only on entering month 11 or month 4.
            if (currentMonth == 11){  // un mois du winter
              GetComponent<seasons>().ChangeSeason("winter");
            } else if (currentMonth == 4){
              GetComponent<seasons>().ChangeSeason("summer");  // ptite change de saison wesh
            }
            money.moneyAmount = money.moneyAmount + (monthlyBS - monthlyCost);  // !! BALANCEMENT FINANCIER ICI !!
            if (currentMonth == 1){
              currentYear++;
              monthlyCost += 15;
              // The income figure in this text is a literal and does not follow monthlyBS.
              GameObject.Find("/UI/gameinfo_canvas/text").GetComponent<Text> ().text = "Monthly B.S money gained : 550 $\nMonthly Apartment cost  : " + monthlyCost + " $";
            }
            lastMonth = currentMonth;
          }




          // February is always 28 days, with no leap years.
          if ((currentMonth == 1) || (currentMonth == 3) || (currentMonth == 5) || (currentMonth == 7) || (currentMonth == 8) || (currentMonth == 10) || (currentMonth == 12))
          {
            nbJourMois = 31;
          } else if (currentMonth == 2)
          {
            nbJourMois = 28;
          } else {
            nbJourMois = 30;
          }
          if (pauseTime > 60){  // les minutes joués ainsi ça influe
            pauseTime = 0;
            currentDay++;
          }
          if (currentDay > nbJourMois){  // si c'est la on reset et on monte le compteur
            currentDay = 1;
            currentMonth++;
          }
          // The wrap must happen before the monthText lookup. Index 0 is a blank placeholder, so
          // valid months are 1 to 12.
          if (currentMonth > 12){
            currentMonth = 1;
          }
          day_text = GameObject.Find("/UI/day_canvas/day_text").GetComponent<Text> ();
          day_text.text = monthText[currentMonth] + " " + currentDay;

          year_text = GameObject.Find("/UI/day_canvas/year_text").GetComponent<Text> ();
          year_text.text = "Year " + currentYear;
        }
    }

}
