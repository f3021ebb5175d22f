using System;

// The start: builds the scenes in code and reads typed commands (see README).
public static class Program {

	public static void Main (string[] args) {
		Host.Start();
		Console.Write(Host.Screen());
		string line;
		while((line = Console.ReadLine()) != null){
			if(line.Trim() == "quit"){
				break;
			}
			Console.Write(Host.Exec(line));
		}
	}
}
