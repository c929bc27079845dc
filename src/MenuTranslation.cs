/*
 * Holds a table that maps English UI strings to Spanish and looks them up according to
 * Library.locale. Menu code creates one instance on demand into Library.translation. It passes in
 * the English text it displays and gets back the Spanish entry when the locale is ES, or the text
 * unchanged otherwise.
 */
using UnityEngine;
using System.Collections.Generic;
public class MenuTranslation 
{
    /// <summary>
    /// Keys are exact English display strings compared case-sensitively, so "Deaths" and "DEATHS"
    /// are separate entries. A label with extra punctuation or a number appended finds no match.
    /// </summary>
    public Dictionary<string, string> MENUS_ES = new Dictionary<string, string>();

    /// <summary>
    /// Filled once per instance. Dictionary.Add throws on a repeated key, so each English string
    /// may appear only once, though several may share a Spanish value, as "Save Options" and "Save
    /// Custom Layouts" do.
    /// </summary>
    public MenuTranslation()
    {
        MENUS_ES.Add("Go", "Adelante");
        MENUS_ES.Add("Single Player", "Un Jugador");
        MENUS_ES.Add("Play Online", "Jugar en Línea");
        MENUS_ES.Add("Options Menu", "Configuración");
        MENUS_ES.Add("Credits", "Créditos");
        MENUS_ES.Add("Ship Gallery", "Galería de Naves");
        MENUS_ES.Add("Exit", "Salir");

        MENUS_ES.Add("Arcade Mode", "Modo Campaña");
        MENUS_ES.Add("Survival Mode", "Supervivencia");
        MENUS_ES.Add("Challenge Mode", "Desafíos de Tiempo");
        MENUS_ES.Add("Boss Mode", "Modo Jefes");
        MENUS_ES.Add("Back", "Atrás");

        MENUS_ES.Add("Customize Controls", "Personalizar Controles");
        MENUS_ES.Add("Save Options", "Guardar Configuración");

        // Looked up on its own; MainMenuButton then appends ": x" and the value.
        MENUS_ES.Add("Sensitivity", "Sensibilidad");
        MENUS_ES.Add("Resolution", "Resolución");
        MENUS_ES.Add("Volume", "Volumen");
        MENUS_ES.Add("Music", "Música");
        MENUS_ES.Add("Sfx", "Efectos");
        MENUS_ES.Add("Language", "Idioma");
        // Whole-line keys because MainMenuButton translates the full "Invert Y Axis: Yes" or "No"
        // text, so changing the wording on either side breaks the match.
        MENUS_ES.Add("Invert Y Axis: Yes", "Invertir Eje Y: Sí");
        MENUS_ES.Add("Invert Y Axis: No", "Invertir Eje Y: No");

        MENUS_ES.Add("Death Match", "Combate a Muerte");
        MENUS_ES.Add("Racing (Coming Soon)", "Carreras (Próximamente)");
        // Used as a prefix: MainMenuButton appends the level number after translating this word.
        MENUS_ES.Add("Level", "Nivel");
        MENUS_ES.Add("Symmetry", "Simetría");
        MENUS_ES.Add("Entropy", "Entropía");

        MENUS_ES.Add("Resume Game", "Reanudar Juego");
        MENUS_ES.Add("Return To Main Menu", "Regresar Al Menú Principal");
        MENUS_ES.Add("Exit To Desktop", "Salir Del Juego");
        MENUS_ES.Add("Confirm", "Confirmar");
        MENUS_ES.Add("Cancel", "Cancelar");

        MENUS_ES.Add("READY IN", "LISTOS EN");
        MENUS_ES.Add("ENGAGE", "ADELANTE");
        MENUS_ES.Add("PRIMARY WEAPON", "ARMA PRINCIPAL");
        MENUS_ES.Add("SECONDARY WEAPON", "ARMA SECUNDARIA");
        MENUS_ES.Add("THROTTLE UP", "ACELERAR");
        MENUS_ES.Add("THROTTLE DOWN", "DESACELERAR");
        MENUS_ES.Add("CHANGE TARGET", "CAMBIAR BLANCO");
        MENUS_ES.Add("PAUSE GAME", "PAUSAR JUEGO");
        MENUS_ES.Add("MENU UP", "MENÚ ARRIBA");
        MENUS_ES.Add("MENU DOWN", "MENÚ ABAJO");
        MENUS_ES.Add("ACCEPT", "ACEPTAR");

        MENUS_ES.Add("Mouse & Keyboard", "Ratón y Teclado");
        MENUS_ES.Add("Flightstick Direct Input", "Entrada Directa");
        MENUS_ES.Add("X-input Gamepad", "Control de XBox");

        MENUS_ES.Add("Custom Mouse & KB", "Ratón y T. Personalizado");
        MENUS_ES.Add("Custom Gamepad", "Control Personalizado");

        MENUS_ES.Add("CONTROL LAYOUT", "DISTRIBUCIÓN DE CONTROLES");
        MENUS_ES.Add("Save Custom Layouts", "Guardar Configuración");

        MENUS_ES.Add("Go Back", "Regresar");
        MENUS_ES.Add("Retry Level", "Reintentar");
        MENUS_ES.Add("Next", "Siguiente");
        MENUS_ES.Add("Game Over", "Fin Del Juego");
        MENUS_ES.Add("Score", "Marcador");
        MENUS_ES.Add("Points", "Puntos");
        MENUS_ES.Add("Time", "Tiempo");
        MENUS_ES.Add("Damage", "Daño");
        MENUS_ES.Add("Deaths", "Muertes");
        MENUS_ES.Add("Hits", "Anotados");
        MENUS_ES.Add("Beacons Left", "Balizas Faltantes");

        MENUS_ES.Add("Failure", "Fracaso");
        MENUS_ES.Add("Missed", "Faltantes");
        MENUS_ES.Add("Success", "Éxito");
        MENUS_ES.Add("WRITE YOUR NAME AND PRESS ENTER", "ESCRIBE TU NOMBRE Y PRESIONA ENTER");
        MENUS_ES.Add("WRITE YOUR NAME AND PRESS START", "ESCRIBE TU NOMBRE Y PRESIONA INICIO");
        MENUS_ES.Add("Back To Main Menu", "Regresar al Menú Principal");
        MENUS_ES.Add("Retry", "Reintentar");
        MENUS_ES.Add("Next Level", "Siguiente Nivel");
        MENUS_ES.Add("DISCONNECT", "DESCONECTARSE");

        MENUS_ES.Add("SELECT LEVEL", "SELECCIONAR NIVEL");
        MENUS_ES.Add("CREATE ROOM", "CREAR SALA");
        MENUS_ES.Add("DEATHMATCH", "BATALLA");
        MENUS_ES.Add("RACING", "CARRERA");
        MENUS_ES.Add("NETWORK LOBBY", "VESTÍBULO");
        MENUS_ES.Add("DISABLED", "INACTIVO");
        MENUS_ES.Add("JOIN ROOM", "SALAS");
        MENUS_ES.Add("PREVIOUS", "ANTERIOR");
        MENUS_ES.Add("NEXT", "SIGUIENTE");
        MENUS_ES.Add("START", "INICIAR");
        MENUS_ES.Add("TIME:", "TIEMPO:");
        MENUS_ES.Add("ROOM LOBBY", "SALA");
        MENUS_ES.Add("gamepad", "mando");
        MENUS_ES.Add("mouse", "ratón");
        MENUS_ES.Add("PRESS F8 TO DISCONNECT", "PRESIONE F8 PARA DESCONECTARSE");

        MENUS_ES.Add("PLAYER NAME", "JUGADOR");
        MENUS_ES.Add("KILLS", "VÍCTIMAS");
        MENUS_ES.Add("DEATHS", "MUERTES");
        MENUS_ES.Add("DAMAGE DEALT", "DAÑO PROVOCADO");
        MENUS_ES.Add("DAMAGE TAKEN", "DAÑO RECIBIDO");

        MENUS_ES.Add("Unlock", "Desbloquear");
        MENUS_ES.Add("CURRENT", "ACTUAL");
    }

    private void Update()
    {
    }

    /// <summary>
    /// Returns the Spanish entry only when Library.locale is ES and the key exists, and otherwise
    /// the key itself. For example, "Exit" becomes "Salir" under ES, while an EN locale or an
    /// unknown string gets back exactly what was passed.
    /// </summary>
    public string Translate(string key)
    {
        // This initial value never reaches the caller: a hit returns the value from TryGetValue,
        // and a miss returns the key.
        string translation = string.Empty;
        if (Library.locale == Library.Locale.ES)
        {
            if (MENUS_ES.TryGetValue(key, out translation))
            {
                return translation;
            }
            return key;
        }
        else
        {
            return key;
        }
    }
}
