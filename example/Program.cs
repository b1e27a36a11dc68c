using System;
using UnityEngine;

// Plays the game from typed commands, one a line, until the end of input or until the game quits.
Partida partida = new Partida();
string linea;
while (!Application.quit && (linea = Console.ReadLine()) != null)
    Console.WriteLine(partida.Ejecuta(linea));
