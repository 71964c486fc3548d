// The start: loads "Menu" and hands standard input to the host's typed commands.
Scenes.Register();
Host.Load("Menu");
Host.Run(System.Console.In);
