/*
 * Compares each new key with its stored key and sets one match flag per pair. The flags only mean
 * something after CheckKey has run on keys that are already set.
 */
namespace JuLIStage
{
     public class C_ACTIVATIONKEY
     {
          public string OldKey1 = "";
          public string OldKey2 = "";
          public string NewKey1 = "";
          public string NewKey2 = "";

          public bool bActivated1 = false;
          public bool bActivated2 = false;

          public void CheckKey()
          {
               // String.Equals is ordinal and case-sensitive, so "abc" and "ABC" do not match. A
               // null NewKey1 throws here.
               if (NewKey1.Equals(OldKey1)) bActivated1 = true;
               else bActivated1 = false;
               if (NewKey2.Equals(OldKey2)) bActivated2 = true;
               else bActivated2 = false;
          }
     }
}
