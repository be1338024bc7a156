/*
 * Maps a living area to a base rent per square metre through a fixed table, then derives three
 * price levels by applying a total percentage surcharge. GetBasismiete rounds the area to whole
 * square metres and returns that band's rate. BerechnePreise calls it, adds the percentage, and
 * sets the lower and upper values 23 percent below and above the result. Both methods are static
 * and keep no state.
 */
using System;

namespace Mietspiegel2026App
{
    public class MietspiegelCalculator
    {
        public static double GetBasismiete(double wohnflaeche)
        {
            // Halves round up, so 25.5 becomes 26 and gets 15.61 instead of 17.70, and 54.5
            // becomes 55 and gets 10.18. Every area under 26 gets 17.70 and every area over 150
            // gets 9.60. The rate is not monotonic: it falls to 9.85 at 71 to 80 and rises again
            // to 10.09 up to 130.
            int qm = (int)Math.Round(wohnflaeche, MidpointRounding.AwayFromZero);

            if (qm < 20) return 17.70;
            if (qm >= 20 && qm <= 25) return 17.70;
            if (qm == 26) return 15.61;
            if (qm == 27) return 15.13;
            if (qm == 28) return 14.69;
            if (qm == 29) return 14.29;
            if (qm == 30) return 13.93;
            if (qm == 31) return 13.59;
            if (qm == 32) return 13.28;
            if (qm == 33) return 13.00;
            if (qm == 34) return 12.74;
            if (qm == 35) return 12.50;
            if (qm == 36) return 12.28;
            if (qm == 37) return 12.07;
            if (qm == 38) return 11.88;
            if (qm == 39) return 11.71;
            if (qm == 40) return 11.55;
            if (qm == 41) return 11.40;
            if (qm == 42) return 11.26;
            if (qm == 43) return 11.13;
            if (qm == 44) return 11.02;
            if (qm == 45) return 10.91;
            if (qm == 46) return 10.81;
            if (qm == 47) return 10.72;
            if (qm == 48) return 10.63;
            if (qm == 49) return 10.55;
            if (qm == 50) return 10.48;
            if (qm == 51) return 10.41;
            if (qm == 52) return 10.35;
            if (qm == 53) return 10.30;
            if (qm == 54) return 10.25;
            if (qm >= 55 && qm <= 56) return 10.18;
            if (qm >= 57 && qm <= 58) return 10.10;
            if (qm >= 59 && qm <= 60) return 10.03;
            if (qm >= 61 && qm <= 62) return 9.98;
            if (qm >= 63 && qm <= 65) return 9.93;
            if (qm >= 66 && qm <= 70) return 9.88;
            if (qm >= 71 && qm <= 80) return 9.85;
            if (qm >= 81 && qm <= 90) return 9.89;
            if (qm >= 91 && qm <= 95) return 9.94;
            if (qm >= 96 && qm <= 100) return 9.98;
            if (qm >= 101 && qm <= 105) return 10.02;
            if (qm >= 106 && qm <= 110) return 10.05;
            if (qm >= 111 && qm <= 115) return 10.08;
            if (qm >= 116 && qm <= 120) return 10.09;
            if (qm >= 121 && qm <= 130) return 10.09;
            if (qm >= 131 && qm <= 140) return 10.03;
            if (qm >= 141 && qm <= 150) return 9.91;
            if (qm >= 151 && qm <= 170) return 9.60;
            return 9.60; // > 170
        }

        public static (double unterwert, double mittelwert, double oberwert) BerechnePreise(double wohnflaeche, int gesamtProzent)
        {
            double baseMiete = GetBasismiete(wohnflaeche);
            // The integer percentage is divided by 100.0, so there is no integer truncation, and a
            // negative total lowers the rent. Example: 55 qm with 10 percent gives 10.18 + 1.018 =
            // 11.198.
            double regelzuschlag = baseMiete * gesamtProzent / 100.0;
            double mittelwert = baseMiete + regelzuschlag; // Mittelwert
            // The lower and upper values are 77 and 123 percent of the middle value, so 11.198
            // gives 8.62246 and 13.77354, displayed as 8.62 and 13.77.
            double unterwert = mittelwert * 0.77;
            double oberwert = mittelwert * 1.23;
            
            return (unterwert, mittelwert, oberwert);
        }
    }
}
