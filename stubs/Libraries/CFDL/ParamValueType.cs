// Stands in for the CFDL library's parameter type codes that the app's packets put before each value (5 is a string, as NetExecute sends).
public static class ParamValueType
{
    public const int paramValue_Int = 3;
    public const int paramValue_VarChar = 5;
}
