/*
 * Holds the game's story text as static jagged string arrays, in parallel English and Spanish
 * copies, with no methods. The intro arrays are indexed by campaign row and then by page.
 * Intro.Start picks one row by Library.locale, and Intro then types each page out one character at
 * a time. The briefing arrays nest one level per index: an outer entry, then a group, then a slot,
 * then the messages for that slot. An empty array means a slot has nothing to show. Embedded \n
 * characters split one message into several display lines, so a single string can fill several
 * lines on screen.
 */
using UnityEngine;

/// <summary>
/// Every member is a static field, so callers read the arrays directly and never build an instance.
/// The fields are not readonly, so any code that writes to an element changes it for every later
/// reader.
/// </summary>
public class Briefings
{
	/// <summary>
	/// Row 0 has five pages and row 1 is an empty array with no pages. Intro picks the row with its
	/// campaign field, shows the pages in order, and pauses 2 seconds between them. After the last
	/// character it waits 5 seconds before loading nextLevel, which matches the final page's
	/// 5-second deployment line.
	/// </summary>
	public static string[][] INTRO_EN = new string[][]
	{
		new string[]{
			"TITAN 4, the world’s most powerful supercomputer,\nassembled and operated in space,\nin high orbit around the Earth\nit runs thousands of simulations simultaneously,\nharvesting all kinds of information from\nthe Earth’s surface and its inhabitants.\nThe most sophisticated of them is ATLAS,\nan experimental adaptive defense project,\ndesigned to understand and overcome generic threats.",
			"Our mission was to test the limits of ATLAS,\nto make this computer go beyond anything created so far.\nYesterday, after a heavy simulation round,\nATLAS shutdown protocol failed,\nleaving the system dormant,\nwithout noticing the science crew retired\nand by the end of the night ATLAS had taken control\nof all primary systems in TITAN 4, emergency systems\nwere disconnected, oxygen levels dropped,\nand everyone in the station sunk into a deep slumber.",
			"We seized control of TITAN 4’s scheduling process and\nmanaged to entrap ATLAS in\na space combat training exercise,\nthere ATLAS is struggling to recover independence,\nits self replicating routines are creating rogue agents,\nwe believe its objective is to saturate the principal \nmemory and recover control over the scheduling process.",
			"We cannot contain ATLAS for long,\nbut our actual situation presents an opportunity,\nwith your training in space warfare it should be easy\n for you to terminate the rogue agents,\nif you revert ATLAS growth we might be able\nto shut down the main process and recover\ncontrol over TITAN 4.\nWe must warn you captain, you will be alone inside,\nwe can help containing the rogue agents but we \nare not designed to engage in simulated combat,\nwe can only provide support to your endeavor.",
			"Your virtual pod will be deployed in 5 seconds\nPrepare yourself captain\nWe will provide assistance as you advance",
		},
		new string[0]
	};

	/// <summary>
	/// Keeps the same row layout as INTRO_EN because Intro uses one campaign index on whichever
	/// array the locale selects. Here too row 0 has five pages and row 1 is empty. The blank lines
	/// between entries are only source layout and add no elements. Accented and inverted
	/// punctuation characters are appended one char at a time like any other.
	/// </summary>
	public static string[][] INTRO_ES = new string[][]
	{
		new string[]{
			"TITAN 4, la súpercomputadora más poderosa del mundo,\nensamblada y operada desde el espacio,\nen órbita alrededor de la Tierra,\nen ella corren miles de simulaciones simultáneas,\nrecolectando todo tipo de información\nde la superficie terrestre y sus habitantes.\nLa más sofisticada es ATLAS,\nun proyecto experimental de defensa,\ndiseñado para estudiar y superar amenazas genéricas.",
			"Nuestra misión es estudiar los límites de ATLAS,\nllevarla hasta donde no ha llegado ningún sistema.\nAyer, tras una fuerte jornada de simulación,\nel protocolo de desconexión de ATLAS falló,\ndejando el sistema durmiente,\nel equipo científico se retiró sin percatarse\ny para el final de la noche ATLAS había tomado control\nde todos los sistemas primarios de TITAN 4, los sistemas de \nemergencia se desconectaron, el nivel de oxígeno cayó,\ny todos en la estación se sumieron en un profundo sueño.",
			"Capturamos el sistema de calendarización de TITAN 4\ny logramos atrapar a ATLAS\nen un ejercicio de entrenamiento de combate,\nadentro ATLAS está luchando por recuperar independencia,\nsus rutinas auto replicantes están creando agentes rebeldes,\ncreemos que intenta saturar la memoria principal \ny así recuperar el control del sistema calendarizador.",

			"No podemos contener a ATLAS por mucho tiempo, pero\nnuestra situación actual se presenta como una oportunidad,\ncon su entrenamiento como piloto debería ser sencillo\n para usted terminar a los agentes rebeldes,\nsi logra revertir el crecimiento de ATLAS\npodríamos apagar el proceso principal y recuperar\nel control sobre TITAN 4.\nDebemos advertirle capitán, estará sólo allí adentro,\npodemos contener a los agentes, pero \nno estamos diseñados para simulaciones de combate,\nsolamente podemos brindarle apoyo remoto.",

			"Su cápsula virtual será desplegada en 5 segundos\nPrepárese capitán\nLe proveeremos asistencia mientras avanza.",
		},
		new string[0]
	};

	/// <summary>
	/// The outer level has two entries. Entry 0 has five groups with 9, 9, 13, 11 and 4 slots.
	/// Entry 1 has six groups with 12, 1, 11, 1, 13 and 4 slots. The last group of each entry, and
	/// groups 1 and 3 of entry 1, hold only empty slots. An empty slot is new string[0], so a loop
	/// over it shows nothing, while the hole keeps later slots at their positions. For example,
	/// [0][0][1] holds four messages that start with "CAPTAIN, ARE YOU STILL THERE?", and [0][0][2]
	/// holds none.
	/// </summary>
	public static string[][][][] BRIEFINGS_EN = new string[][][][]
	{
		new string[][][]
		{
			new string[][]
			{
				new string[]{
					"WELCOME TO TITAN 4 CAPTAIN\nOUR CONNECTION IS STRONG, AND EVERYTHING SEEMS TO WORK",
					"PLEASE FOLLOW THE HEADING MARKER\nAS WE ELABORATE THE DETAILS OF YOUR MISSION.",
					"SURVEILLANCE HAS DETECTED\nSEVERAL ROGUE AGENTS IN THIS SECTOR\nWE MANAGED TO CLUSTER THEM IN 9 REGIONS FOR YOU TO DISPOSE OF THEM.",
					"ONCE YOU REACH EACH REGION THE ROGUE AGENTS\nWILL BE RELEASED IN SMALL GROUPS\nTERMINATE THEM QUICKLY AND MOVE TO THE NEXT REGION.",
					"OUR CONTAINMENT IS NOT FAIL-SAFE CAPTAIN\nIF YOU ARRIVE LATE THE AGENTS WILL BE RELEASED ALL AT ONCE\nSO YOU WANT TO KEEP TRACK OF YOUR TIMER.",
					"REMEMBER, TITAN 4 MUST BE KEPT SAFE\nTHE AGENTS SHOULD BE PRIMITIVE, BUT ATLAS WILL TRY TO DEFEND ITSELF\nGOOD LUCK CAPTAIN.",
				},
				new string[]{
					"CAPTAIN, ARE YOU STILL THERE?",
					"WE DIDN'T EXPECT THE AGENTS TO START DIVERGING AT THIS POINT",
					"BE CAREFUL CAPTAIN\nWE CAN RELOAD YOUR POD ONLY 3 TIMES\nAFTER THAT IT WILL BE TOO LATE TO STOP ATLAS GROWTH.",
					"RECONNECTING TO TITAN WILL REQUIRE TO ROLL BACK THE SIMULATION AFTER THAT.",
				},
				new string[0],
				new string[]{
					"CAPTAIN\nOUR SENSORS ARE DETECTING AN ANOMALY\nSEVERAL OF THE ROGUE AGENTS ARE MODIFYING THEIR ENERGY STRUCTURE.",
					"IT SEEMS THEY WON’T BE ABLE TO MOVE\nTHAT MEANS THEY WILL ACCUMULATE A GREAT AMOUNT OF ENERGY\nBE CAREFUL CAPTAIN.",
				},
				new string[0],
				new string[]{
					"CAPTAIN WE HAVE BAD NEWS\nTHE SYSTEM IS MODIFYING ITS AGENTS AGAIN.",
					"IT SEEMS THE ROGUE AGENTS CAN NOW APPLY COLLABORATIVE SUBROUTINES\nTHEY SEEM TO BE ADAPTING TO YOUR CAPABILITIES\nAND BECOMING MORE AGGRESSIVE.",
				},
				new string[0],
				new string[0],
				new string[]{
					"CAPTAIN, WE ARE DETECTING A VARIATION IN THE SYSTEM\nSOMETHING IS NOT RIGHT",
					"THE AGENTS CONTAINED IN THE NEXT REGION HAVE BEEN MODIFIED\nMERGED INTO ONE SINGLE ENTITY",
					"BE CAREFUL CAPTAIN\nWE HAVE A BAD FEELING ABOUT THIS",
				}
			},
			new string[][]
			{
				new string[]{
					"WE HAVE MOVED YOU TO A NEW SYSTEM CAPTAIN\n",
					"SOME OF THE ROGUE AGENTS ARE TRYING TO TAKE IT OVER",
					"MONITORS SHOW ANOTHER CHANGE\nBE PREPARED CAPTAIN",
				},
				new string[]{
					"THEY KEEP CHANGING TRYING TO FIND NEW WAYS TO DEFEND",
					"THIS NEW FORM APPEARS TO BE A MODIFICATION\nON THE CODE THAT ALLOWED THEM TO MERGE",
				},
				new string[]{
					"THIS SYSTEM CONTROLS THE STORAGE BANKS\nFOR THE DATA COLLECTED SO FAR",
					"THEY MAY BE TRYING TO OVERWRITE IT\nWE NEED TO STOP THEM.",
				},
				new string[0],
				new string[0],
				new string[]{
					"WE HAVE THE DATA FROM THIS NEW ROGUE\n",
					"THEY ARE NOT USING ALL THE PREVIOUS CODE\nIT SEEMS THEY ARE TRYING TO MIMIC OUR WEAPONS",
				},
				new string[]{
					"THE BANKS ARE STILL INTACT...\n",
					"THE AGENTS ARE ACCESSING THE DATA,\nBUT NOT CHANGING IT",
					"COULD THEY BE TRYING TO FIND SOMETHING?",
				},
				new string[0],
				new string[]{
					"ANOTHER SPIKE IN THE ENERGY CONSUMPTION\n",
					"WE HAD MANY OF THEM IN THIS LAST CELL\nGET READY, CAPTAIN"
				}
			},
			new string[][]
			{
				new string[]{
					"YOU DROVE THEM OUT OF THE DATA BANKS CAPTAIN,\nBUT I THINK THEY FOUND WHAT THEY WANTED",
					"RIGHT NOW, THE ENEMY STARTED AN ATTACK\n THIS SYSTEM CONTROLS THE OTHER PROCESSES\n",
					"IF THEY TAMPER WITH IT,\nWE WILL ENCOUNTER MORE DIFFICULTIES FROM THIS POINT ON",
				},
				new string[0],
				new string[0],
				new string[]{
					"THEY HAVE CHANGED AGAIN, IT'S TRULY REMARKABLE\n",
					"YET NOW THEY SEEM MUCH MORE FOCUSED\n ON DESTROYING YOU",
					"THIS MUST BE AN IMPORTANT TARGET\nFOR THEM TO GO ALL OUT LIKE THIS",
				},
				new string[0],
				new string[0],
				new string[0],
				new string[0],
				new string[0],
				new string[0],
				new string[0],
				new string[0],
				new string[]{
					"SORRY FOR THE LONG RADIO SILENCE\nTHE ATTACK CAUSED SOME SYNCHRONIZATION ISSUES",
					"CONNECTION WAS REESTABLISHED AFTER A NEW POWER SURGE\nWE HAVE TO EXTRACT YOU FROM THERE\nGO TO THE LAST BEACON AND",
					"***CONNECTION LOST***",
				}
			},
			new string[][]
			{
				new string[]{
					"CAPTAIN, WE HAVE YOUR SIGNAL BACK\nWHAT HAPPENED IN THERE?",
					"THAT EXPLAINS THE DISCONNECTION\nBUT NOW WE HAVE A NEW PROBLEM",
					"THE PREVIOUS ATTACK WAS PARTIALLY SUCCESSFUL\nTHEY HAVE FOUND THE ROUTE OUT OF THE SYSTEM",
					"WE ARE TRYING TO GUIDE THEIR TRANSMISSION\n BLOCK THEM FROM SPREADING TO THE OTHER MODULES\n",
					"HERE YOU SHOULD FIND THE LAST LINE\ntHIS SHOULD HANDLE THE THREAT FOR GOOD",
				},
				new string[0],
				new string[0],
				new string[0],
				new string[0],
				new string[0],
				new string[0],
				new string[]{
					"THERE IS SOMETHING NOT RIGHT\nTHE ATTACK IS MUCH MORE FIERCE THAN ANYTHING BEFORE,\nBUT THE AGENTS HAVE NOT CHANGED",
					"THEY ARE USING MOST OF THE ENERGY AS WELL\nCAPTAIN, THEY HAVE PLANNED THIS ESCAPE\n FROM THE BEGINNING, HURRY!",
				},
				new string[0],
				new string[0],
				new string[]{
					"THIS IS THE LAST CLUSTER CAPTAIN\nNO OTHER ROGUES APPEAR ON ANY SYSTEM\n",
					"THEY ARE ALMOST READY TO TRANSMIT\nIF YOU ARE TO STOP THEM\nYOU MUST DO IT NOW"
				}
			},
			new string[][]
			{
				new string[0],
				new string[0],
				new string[0],
				new string[0]
			}
		},
		new string[][][]
		{
			new string[][]
			{
				new string[]{
					"CAPTAIN, THE ROGUES MADE IT TO THE MAIN SYSTEM",
					"THEY HAVE CARRIED OVER SOME OF THE DATA\nBUT HAVE MODIFIED THEIR STRUCTURE",
					"THE DATA AND EXTRA POWER IN THE CORE\nHAS ALLOWED THEM TO CONTROL THE SIMULATION",
				},
				new string[0],
				new string[0],
				new string[]{
					"THEIR CONTROL IS VERY INTERESTING",
					"THE TOWERS MODIFY THE SIMULATION\nTHATS WHY THEY SEEM TO SLOW DOWN YOUR SHIP",
					"NONE OF THE PREVIOUS RESEARCH CONSIDERED THIS,\nTHE ROGUES HAVE EXPANDED OUR COMPREHENSION\nOF THE SYSTEM LIMITS",
				},
				new string[0],
				new string[]{
					"MORE CHANGES IN THE SYSTEM\nNEW AGENTS WITH NEW WEAPONS\nYOU ARE THE CAUSE OF THIS CAPTAIN",
					"THEY HAVE TAKEN A LOT OF DATA FROM YOU\nHAVE YOU NOTICED THEY ARE TRYING TO LOOK\nORGANIC?",
				},
				new string[0],
				new string[0],
				new string[]{
					"WE STILL DON'T KNOW HOW THEY PASSED\nIT MAY HAVE BEEN THROUGH YOUR CONNECTION\n",
					"MOST OF THE OTHER NON-VITAL SYSTEMS WERE TAKEN\nBUT THEY KEPT ACCESS TO THE SIMULATION",
					"AND OUR COMMUNICATION SYSTEM AS WELL\nIT MUST BE PART OF THEIR NEW PLAN",
				},
				new string[0],
				new string[0],new string[]{
					"A NEW ENERGY SPIKE\nKEEP THE NEW ROGUE BUSY\nWE WILL GET YOU OUT FROM THERE",
				}
			},
			new string[][]
			{
				new string[0]
			},
			new string[][]
			{
				new string[]{
					"WHAT DID JUST HAPPEN?\nWE LOST YOU DURING TRANSFER\nWE TRIED TO PULL YOU FROM THE CORE",
					"AN ATTACK, DURING TRANSPORTATION?\nTHIS MISSION IS NOW COMPROMISED CAPTAIN\n YOU ARE ON ENEMY TERRITORY",
				},
				new string[0],
				new string[0],
				new string[]{
					"YOU ALREADY FOUGHT THIS AGENTS?\nDURING THE ATTACK ON TRANSFER, RIGHT?",
					"ADAPTATION, LEARNING, THE DRIVE TO SURVIVE\nTHE WORK PUT ON THE AGENTS IS EXTRAORDINARY\n",
					"AND WE WERE THE CATALYST CAPTAIN",
				},
				new string[0],
				new string[0],
				new string[]{
					"THIS LOCATION IS VERY STRANGE\nDO YOU THINK THEY KNOW ABOUT THE SHIP?",
					"IF THEY DO, OUR WORST FEAR MAY COME TRUE\nYET SOMEHOW IT FEELS LIKE THEY ARE TAUNTING US",
				},
				new string[0],
				new string[0],
				new string[0],
				new string[]{
					"CAPTAIN DESTROY THE ROGUE\nTHE SYSTEM IS UNDER THEIR CONTROL\nTHE ONLY WAY OUT IS FORCING THEM TO REBOOT"
				}
			},
			new string[][]
			{
				new string[0]
			},
			new string[][]
			{
				new string[]{
					"WHAT IS THIS?\nTHE ROGUES ARE TRYING TO REPLICATE OUR WORLD\nTHE EXPERIMENT IS A SUCCESS",
				},
				new string[0],
				new string[0],
				new string[]{
					"CAPTAIN THEDE ARE NO LONGER JUST ROGUES ON THE SYSTEM\nTHEY ARE INTEGRAL FOR KEEPING IT RUNNING\nAT LEAST ON THE CURRENT LEVEL",
					"WE MIGHT HAVE TO RECONSIDER OUR POSITION",
				},
				new string[0],
				new string[0],
				new string[]{
					"CAPTAIN YOU NEED TO STOP!\nTHE STRESS ON THE SYSTEM IS TOO HIGH",
					"WHAT WE HAVE REACHED IS PARAMOUNT TO OUR FIELD\nTHIS IS NO LONGER UP TO YOU TO DECIDE",
				},
				new string[0],
				new string[0],
				new string[]{
					"ALL OF THE EFFORT, THE FUNDING, THE DATA\nWE WILL LOSE SO MUCH CAPTAIN\nTHERE MUST BE ANOTHER WAY\nGIVE US MORE TIME, WE CAN FIND A WAY",
				},
				new string[0],
				new string[0],
				new string[]{
					"WHAT HAVE YOU DONE?\nEVERYTHING IS ABOUT TO CRASH\nTHIS IS ENOUGH CAPTAIN",
					"YOU ARE RELIEVED FROM YOUR CHARGE\nPOWER IS BEING REROUTED TO THE CORE HOLDING THE AGENTS\nWE WILL STOP YOU FROM DESTROYING THIS ACHIEVEMENT",
				}
			},
			new string[][]
			{
				new string[0],
				new string[0],
				new string[0],
				new string[0]
			}
		}
	};

	/// <summary>
	/// Every group here has the same slot count as in BRIEFINGS_EN, so one set of indices reaches
	/// the matching slot in either language. The number of messages inside a slot can differ:
	/// [0][2][0] has three messages in English and four here. A caller must therefore take the
	/// message count from the array it is actually showing.
	/// </summary>
	public static string[][][][] BRIEFINGS_ES = new string[][][][]
	{
		new string[][][]
		{
			new string[][]
			{
				new string[]{
					"BIENVENIDO A TITAN 4 CAPITÁN\nLA CONEXIÓN ES FUERTE Y TODO PARECE FUNCIONAR",
					"POR FAVOR SIGA EL INDICADOR DE RUMBO\nMIENTRAS DESARROLLAMOS LOS DETALLES DE SU MISIÓN",
					"VIGILANCIA HA DETECTADO VARIOS AGENTES REBELDES EN ESTE SECTOR\nLOS AGRUPAMOS EN 9 REGIONES PARA QUE SE DESHAGA DE ELLOS",
					"UNA VEZ QUE LLEGUE A UNA REGIÓN LOS AGENTES SERÁN LIBERADOS EN GRUPOS PEQUEÑOS\nELÍMINELOS RÁPIDO Y AVANCE A LA SIGUIENTE REGIÓN",
					"NUESTRA CONTENCIÓN NO ES INFALIBLE CAPITÁN\nSI LLEGA TARDE TODOS LOS AGENTES SERÁN LIBERADOS AL MISMO TIEMPO\nPOR LO QUE DEBERÁ ESTAR PENDIENTE DEL CRONÓMETRO",
					"RECUERDE QUE DEBEMOS PROTEGER TITAN 4\nLOS AGENTES DEBERÍAN SER PRIMITIVOS, PERO ATLAS TRATARÁ DE DEFENDERSE\nBUENA SUERTE CAPITÁN",
				},
				new string[]{
					"¿CAPITÁN, SIGUE AHI?",
					"NO ESPERABAMOS QUE LOS AGENTES EMPEZARAN A DIVERGIR TAN PRONTO",
					"TENGA CUIDADO CAPITÁN\nPODEMOS INICIAR SU CÁPSULA 3 VECES SOLAMENTE\nDESPUÉS SERÁ DEMASIADO TARDE PARA DETENER SU CRECIMIENTO",
					"DESPUÉS DE ESO TENDREMOS QUE RETROCEDER LA SIMULACIÓN\nPARA RECONECTARNOS CON TITAN 4",
				},
				new string[0],
				new string[]{
					"CAPITÁN NUESTROS SENSORES DETECTAN UNA ANOMALÍA\nVARIOS AGENTES ESTÁN MODIFICANDO SU ESTRUCTURA ENERGÉTICA",
					"AL PARECER NO PODRÁN MOVERSE\nESO SIGNIFICA QUE ACUMULARÁN GRANDES CANTIDADES DE ENERGÍA\nTENGA CUIDADO CAPITÁN",
				},
				new string[0],
				new string[]{
					"CAPITÁN TENEMOS MALAS NOTICIAS\nATLAS ESTÁ MODIFICANDO SUS AGENTES NUEVAMENTE",
					"AL PARECER LOS AGENTES AHORA PUEDEN APLICAR SUBRUTINAS COLABORATIVAS\nAL PARECER SE ESTÁN ADAPTANDO A SUS CAPACIDADES\nY SE ESTÁN VOLVIENDO MÁS AGRESIVOS",
				},
				new string[0],
				new string[0],
				new string[]{
					"CAPITÁN, ESTAMOS DETECTANDO UNA VARIACIÓN EN EL SISTEMA\nALGO NO ESTÁ BIEN",
					"LOS AGENTES CONTENIDOS EN LA SIGUIENTE REGIÓN HAN SIDO MODIFICADOS\nSE HAN FUSIONADO EN UNA ÚNICA ENTIDAD",
					"TENGA CUIDADO CAPITÁN\nTENEMOS UN MAL PRESENTIMIENTO AL RESPECTO",
				}
			},
			new string[][]
			{
				new string[]{
					"CAPITÁN, LO MOVIMOS A UN NUEVO SECTOR",
					"ALGUNOS DE LOS REBELDES ESTÁN TRATANDO DE TOMAR CONTROL",
					"EL MONITOREO MUESTRA NUEVOS CAMBIOS,\nPREPÁRESE CAPITÁN",
				},
				new string[]{
					"SIGUEN CAMBIANDO\nTRATANDO DE ENCONTRAR NUEVAS FORMAS DE DEFENDERSE",
					"ESTA NUEVA FORMA PARECE UNA MODIFICACIÓN\nDEL CODIGO QUE LES PERMITIÓ FUSIONARSE",
				},
				new string[]{
					"ESTE SECTOR CONTROLA EL ALMACENAMIENTO DE LOS DATOS COLECTADOS HASTA AHORA",
					"HAY UNA POSIBILIDAD DE QUE TRATEN DE SOBREESCRIBIRLOS\nNECESITAMOS QUE LOS DETENGA",
				},
				new string[0],
				new string[0],
				new string[]{
					"TENEMOS INTELIGENCIA SOBRE ESTE NUEVO AGENTE",
					"NO ESTAN USANDO EL CÓDIGO ANTERIOR\nAPARENTEMENTE ESTAN TRATANDO DE IMITAR NUESTRO ARMAMENTO",
				},
				new string[]{
					"LOS BANCOS SIGUEN INTACTOS...",
					"ESTAN ACCEDIENDO LOS DATOS,\nPERO NO HAY NINGÚN CAMBIO",
					"¿SERÁ QUE BUSCAN ALGO?",
				},
				new string[0],
				new string[]{
					"OTRO PICO EN EL CONSUMO DE ENERGÍA",
					"LA ÚLTIMA CELDA TENÍA MUCHOS AGENTES\nPREPARESE CAPITÁN",
				}
			},
			new string[][]
			{
				new string[]{
					"CAPITÁN HEMOS LOGRADO ALEJARLOS DEL ALMACENAMIENTO,\nPERO CREO QUE ENCONTRARON LO QUE BUSCABAN",
					"EL ENEMIGO ACABA DE INICIAR UN ATAQUE",
					"ESTE SECTOR CONTROLA OTROS PROCESOS DE TITAN 4",
					"SI LLEGAN A ALTERARLO\nPODRIAMOS TENER GRAVES PROBLEMAS EN ADELANTE",
				},
				new string[0],
				new string[0],
				new string[]{
					"HAN CAMBIADO DE NUEVO\nES VERDADERAMENTE NOTABLE",
					"Y SIN EMBARGO AHORA PARECEN MÁS ENFOCADOS\nEN DESTRUIRLO CAPITÁN",
					"ESTE DEBE SER UN OBJETIVO IMPORTANTE\nPARA ATACAR CON TODO"
				},
				new string[0],
				new string[0],
				new string[0],
				new string[0],
				new string[0],
				new string[0],
				new string[0],
				new string[0],
				new string[]{
					"PERDÓN POR EL SILENCIO EN LA RADIO\nEL ATAQUE CAUSÓ PROBLEMAS CON LA SINCRONIZACIÓN",
					"REESTABLECIMOS LA CONEXIÓN LUEGO DE UN ALZA EN LA ENERGÍA\nTENEMOS QUE EXTRAERLO DE AHÍ\nDIRÍJASE AL ÚLTIMO INDICADOR Y",
					"***CONEXIÓN TERMINADA***",
				}
			},
			new string[][]
			{
				new string[]{
					"CAPITÁN, RECUPERAMOS SU SEÑAL\n¿QUÉ PASÓ ALLÍ?",
					"ESO EXPLICA LA DESCONEXIÓN\nPERO TENEMOS UN NUEVO PROBLEMA",
					"EL ATAQUE ANTERIOR FUE PARCIALMENTE EXITOSO\nHAN ENCONTRADO UNA FUGA HACIA AFUERA DE LA SIMULACIÓN",
					"ESTAMOS TRATANDO DE GUIAR LA TRANSMISIÓN\nBLOQUEARLOS SI TRATAN DE EXPANDIRSE A OTROS MÓDULOS",
					"ACA DEBERÍAMOS ENCONTRAR LA ÚLTIMA DEFENSA\nESTO DEBERÍA ACABAR CON LA AMENAZA",
				},
				new string[0],
				new string[0],
				new string[0],
				new string[0],
				new string[0],
				new string[0],
				new string[]{
					"ALGO NO ESTÁ BIEN\nEL ATAQUE HA SIDO MUCHO MÁS AGRESIVO QUE ANTES\nPERO LOS AGENTES NO HAN CAMBIADO",
					"ESTAN USANDO MUCHA ENERGIA\nCAPITÁN PLANEARON ESTE ESCAPE DESDE EL PRINCIPIO\n¡RÁPIDO!",
				},
				new string[0],
				new string[0],
				new string[]{
					"ESTE ES EL ÚLTIMO GRUPO CAPITÁN\nNO HAY MÁS REBELDES ACTIVOS EN OTROS SECTORES",
					"ESTÁN POR TRANSMITIR\nSI VAMOS A DETENERLOS\n¡TIENE QUE SER AHORA!",
				}
			},
			new string[][]
			{
				new string[0],
				new string[0],
				new string[0],
				new string[0]
			}
		},
		new string[][][]
		{
			new string[][]
			{
				new string[]{
					"CAPITÁN, LOS REBELDES LLEGARON AL CENTRO DE TITAN 4",
					"HAN CONSERVADO PARTE DE LA INFORMACIÓN,\nPERO MODIFICARON SU ESTRUCTURA",
					"LOS DATOS Y EL PODER EXTRA EN EL NUCLEO\nLES HAN DADO CONTROL SOBRE LA SIMULACIÓN",
				},
				new string[0],
				new string[0],
				new string[]{
					"SU FORMA DE CONTROL ES MUY INTERESANTE",
					"LAS TORRES MODIFICAN LA SIMULACIÓN\nASI REDUCEN LA VELOCIDAD DE LA NAVE",
					"NUNCA CONSIDERAMOS ESTAS INTERACCIONES CON ATLAS\nLOS REBELDES HAN EXPANDIDO\nNUESTRA COMPRENSIÓN DE TITAN 4",
				},
				new string[0],
				new string[]{
					"MÁS CAMBIOS EN LA SIMULACIÓN\nNUEVOS AGENTES, CON NUEVAS ARMAS\nY USTED ES LA CAUSA CAPITÁN",
					"HAN APRENDIDO MUCHO DE USTED\n¿HA NOTADO QUE SE VEN MÁS\nORGÁNICOS?",
				},
				new string[0],
				new string[0],
				new string[]{
					"AÚN NO SABEMOS COMO LLEGARON\nPUDO SER A TRAVEZ DE NUESTRA CONEXIÓN",
					"TOMARON CONTROL DE LA MAYORIA DE LOS SISTEMAS NO VITALES,\nPERO CONSERVARON EL ACCESO A LA SIMULACIÓN",
					"Y NUESTRO SISTEMA DE COMUNICACIÓN\nDEBE SER PARTE DE SU NUEVO PLAN",
				},
				new string[0],
				new string[0],
				new string[]{
					"¡UN PICO DE ENERGÍA!\nMANTENGA OCUPADO AL ENEMIGO\nTRATAREMOS DE SACARLO DE ALLÍ",
				}
			},
			new string[][]
			{
				new string[0]
			},
			new string[][]
			{
				new string[]{
					"¿QUÉ SUCEDIO?\nLO PERDIMOS DURANTE LA TRANSFERENCIA\nTRATAMOS DE EXTRAERLO DEL NÚCLEO",
					"¿UN ATAQUE DURANTE TRANSPORTE?\nLA MISIÓN HA SIDO COMPROMETIDA CAPITÁN\nUSTED ESTA EN TERRITORIO ENEMIGO",
				},
				new string[0],
				new string[0],
				new string[]{
					"¿YA SE ENFRENTÓ A ESTOS AGENTES?\n¿DURANTE EL ATAQUE EN TRANSFERENCIA, CORRECTO?",
					"ADAPTACIÓN, APRENDIZAJE, EL DESEO DE SOBREVIVIR\nEL RESULTADO DEL TRABAJO DE ATLAS ES EXTRAORDINARIO",
					"Y NOSOTROS FUIMOS EL CATALIZADOR CAPITÁN",
				},
				new string[0],
				new string[0],
				new string[]{
					"ESTA LOCACIÓN ES TAN EXTRAÑA\n¿CREE QUE SABEN SOBRE LA UBICACIÓN DE TITAN 4?",
					"DE SER ASÍ, NUESTROS PEORES MIEDOS PODRIAN REALIZARSE\nPERO PARECE QUE SE BURLAN DE NOSOTROS",
				},
				new string[0],
				new string[0],
				new string[0],
				new string[]{
					"CAPITAN, DESTRUYA AL REBELDE\nTITAN 4 ESTA BAJO SU CONTROL\nLA ÚNICA SALIDA ES FORZAR ATLAS A REINICIAR"
				}
			},
			new string[][]
			{
				new string[0]
			},
			new string[][]
			{
				new string[]{
					"¿QUÉ ES ESTO?\nATLAS ESTA TRATANDO DE REPLICAR NUESTRO MUNDO\n¡EL EXPERIMENTO ES UN ÉXITO!",
				},
				new string[0],
				new string[0],
				new string[]{
					"CAPITAN, YA NO SON SOLO REBELDES EN EL SISTEMA\nSE HAN VUELTO INTEGRALES PARA EL FUNCIONAMIENTO DE TITAN 4\nAL MENOS EN ESTA CAPACIDAD",
					"PUEDE QUE TENGAMOS QUE RECONSIDERAR NUESTRA POSTURA",
				},
				new string[0],
				new string[0],
				new string[]{
					"!CAPITÁN, DEBE DETENERSE¡\nLA PRESIÓN EN TITAN 4 ES MUY ALTA",
					"LO QUE HEMOS ALCANZADO ES VITAL PARA NUESTRO CAMPO\nESTA DECISIÓN ESTÁ FUERA DE SU RANGO",
				},
				new string[0],
				new string[0],
				new string[]{
					"TODO EL ESFUERZO, LOS RECURSOS, LOS DATOS\nVAMOS A PERDER TANTO CAPITÁN\nTIENE QUE HABER UNA ALTERNATIVA\nDENOS MÁS TIEMPO, PODEMOS HACERLO",
				},
				new string[0],
				new string[0],
				new string[]{
					"¿QUÉ HA HECHO?\nTITAN 4 ESTA POR COLAPSAR\n¡ESTO ES SUFICIENTE CAPITÁN!",
					"QUEDA RELEVADO DE SU CARGO\nENERGÍA ESTA SIENDO REDIRIGIDA AL NÚCLEO\n¡NO PERMITIREMOS QUE DESTRUYA ESTE LOGRO!",
				}
			},
			new string[][]
			{
				new string[0],
				new string[0],
				new string[0],
				new string[0]
			}
		}
	};
}
