/*
 * Checks that two byte arrays have the same length and the same bytes, returning false at the
 * first difference. A null argument makes the Length access throw.
 */
namespace Common.Utils
{
  public class 
  Password
  {
    public
    Password()
    {

    }

    public static bool
    CompareByteArray(byte[] array1, byte[] array2)
    {
      if (array1.Length != array2.Length)
      {
        return false;
      }

      for (int i=0; i<array1.Length; i++)
      {
        if (array1[i] != array2[i])
        {
          return false;
        }
      }

      return true;
    }
  }

}
