using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using GameHost;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Plays the game through the host as a player would: a fresh engine, fresh static game state,
    /// an empty save folder unless one is given, and the host's commands; returns what it printed.
    /// </summary>
    public sealed class Harness : IDisposable
    {
        public readonly string SaveFolder;
        private readonly StringWriter output = new StringWriter();
        private readonly TextWriter console = Console.Out;
        public readonly Player Player;

        public Harness(string scene = "00_Splash", string saveFolder = null)
        {
            SaveFolder = saveFolder ?? Directory.CreateTempSubdirectory("game-tests").FullName;
            Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", SaveFolder);
            ResetStatics(typeof(Library).Assembly);
            PhotonNetwork.Reset();
            Steamworks.SteamAPI.Reset();
            Console.SetOut(output);
            Player = new Player(output);
            Player.Boot(scene);
        }

        /// <summary>Runs the commands, one a line, and returns everything printed so far.</summary>
        public string Run(string commands)
        {
            foreach (string line in commands.Split('\n'))
            {
                Player.Execute(line);
            }
            return output.ToString();
        }

        /// <summary>The last `show` block printed.</summary>
        public string Show()
        {
            int start = output.ToString().Length;
            Player.Show();
            return output.ToString().Substring(start);
        }

        public void Dispose()
        {
            Console.SetOut(console);
            Assert.Empty(Engine.Exceptions);
        }

        /// <summary>Every static field back to its default, then each type's initialisers run again.</summary>
        private static void ResetStatics(Assembly assembly)
        {
            foreach (Type type in assembly.GetTypes())
            {
                if (type.IsGenericTypeDefinition)
                {
                    continue;
                }
                foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!field.IsLiteral && !field.IsInitOnly)
                    {
                        field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
                    }
                }
                if (type.TypeInitializer != null)
                {
                    // Reflection no longer reruns a type initializer on .NET 10; a call from IL does.
                    DynamicMethod rerun = new DynamicMethod("Rerun", null, Type.EmptyTypes, type.Module, true);
                    ILGenerator il = rerun.GetILGenerator();
                    il.Emit(OpCodes.Call, type.TypeInitializer);
                    il.Emit(OpCodes.Ret);
                    rerun.Invoke(null, null);
                }
            }
        }
    }
}
