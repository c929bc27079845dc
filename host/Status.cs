// The game's state that no text on screen shows: lives, scores, the player's hull and speed, the
// bots alive and each weapon's energy, printed after the screen.
using System.Globalization;
using System.IO;
using UnityEngine;

namespace GameHost
{
    public static class Status
    {
        /// <summary>
        /// Writes one line of Library's static state, then one line for each Controller found, then
        /// the count of objects tagged "Bot", then one line for each Weapon found.
        /// </summary>
        public static void Print(TextWriter output)
        {
            output.WriteLine("state: lives " + Library.lifes + " deaths " + Library.deaths + " progress " + Library.progress
                + " score " + Library.localScore + " global " + Library.globalScore + " points " + Library.purchasePoints
                + " ship " + Library.ship + " control " + Library.control + " locale " + Library.locale
                + " active " + Library.active + " action " + Library.action);
            foreach (Controller player in Object.FindObjectsOfType<Controller>())
            {
                output.WriteLine("player: hp " + Round(player.hp) + "/" + Round(player.hull) + " speed " + Round(player.speed) + " timeout " + Round(player.timeout));
            }
            // Counts tagged GameObjects rather than Bot components, so a bot without the "Bot" tag
            // is not counted.
            output.WriteLine("bots alive: " + GameObject.FindGameObjectsWithTag("Bot").Length);
            foreach (Weapon weapon in Object.FindObjectsOfType<Weapon>())
            {
                // The runtime type name tells apart weapons that are different Weapon subclasses.
                output.WriteLine("weapon " + weapon.GetType().Name + ": energy " + Round(weapon.energy));
            }
        }

        private static string Round(float value)
        {
            // Keeps at most two decimals and drops trailing zeros, with a dot under any locale:
            // 3.14159 prints "3.14", 12.5 prints "12.5" and 100 prints "100".
            return value.ToString("0.##", CultureInfo.InvariantCulture);
        }
    }
}
