// Plays the level: a line a step.
Console.WriteLine (string.Join ("\n", new Level ().Play ()));
