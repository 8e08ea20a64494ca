using System.Collections;
public partial class MenuManager2
{
    IEnumerator inventoryA() { yield break; }
    IEnumerator openBox() { yield break; }
    IEnumerator gearLoot() { yield break; }
    IEnumerator chipLoot() { yield break; }
    IEnumerator handLoot() { yield break; }
    IEnumerator getLoot() { yield break; }
    IEnumerator lootRefresh1() { yield break; }
    IEnumerator lootRefresh2() { yield break; }
    IEnumerator myCharC() { yield break; }
}
