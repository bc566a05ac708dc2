/*
 * Read-only contract for player statistics: session, purchase and spend figures plus churn and
 * spending probabilities, each exposed as a getter.
 */
using UnityEngine;

namespace Com.Google.Android.Gms.Games.Stats {
public interface PlayerStats
{

    float getAverageSessionLength();
    float getChurnProbability();
    int getDaysSinceLastPlayed();
    int getNumberOfPurchases();
    int getNumberOfSessions();
    float getSessionPercentile();
    float getSpendPercentile();
    float getSpendProbability();
    float getHighSpenderProbability();
    float getTotalSpendNext28Days();

};

}
