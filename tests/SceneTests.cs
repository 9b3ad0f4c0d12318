/*
 * Chooses case 2 in scene 2 and checks that scene 1 opens with only that case's objects shown. It
 * then leaves through the LoadScene1 button, which leads to scene 0.
 */
using UnityEngine;
using Xunit;

public class SceneTests
{
    [Fact]
    public void CaseListOpensTheChosenCaseAndTheMenuButtonLeadsBack()
    {
        Game.Start(2);

        Game.Run("press LoadScene0 2");
        Engine.Frame();

        Assert.Equal(1, Engine.Scene);
        CaseOpen co = Game.Main<CaseOpen>();
        Assert.True(co.DropListe[2].activeSelf);
        Assert.True(co.CasesListe[2].activeSelf);
        Assert.False(co.CasesListe[0].activeSelf);

        Game.Run("press LoadScene1");

        Assert.Equal(0, Engine.Scene);
        Assert.False(CaseOpen.chek);
    }
}
