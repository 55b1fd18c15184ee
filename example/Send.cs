/*
 * Calls UtsSend with four command-line arguments and prints its result code and output.
 */
#:project ../src/UtsGateway.csproj
int result = UtsGateway.UtsSend(int.Parse(args[0]), args[1], args[2], args[3], out string eadres);
Console.WriteLine($"{result} {eadres}");
