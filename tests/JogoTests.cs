// The jobs of the game, each from an empty scene: the floor that the example builds, run by the steps
// it reads. The engine's state is static, and the tests of one class run one at a time.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit makes a new instance per test, so the constructor rebuilds the scene before each one.
/// </summary>
public class JogoTests {
    readonly StringWriter saida = new();

    /// <summary>
    /// Engine.Reset leaves the scripts' static fields alone, so these two are reset by hand before
    /// the scene is built and its Start frame is run.
    /// </summary>
    public JogoTests() {
        Console.SetOut(saida);
        LuzPiscando.piscar = false;
        Trigger_Susto.sequenciaForaRandom = 0;
        Andar.Montar();
        Passos("wait 0.02");
    }

    static GameObject Objeto(string nome) => Engine.objects.First(o => o.name == nome);
    static bool Ativo(string nome) => Objeto(nome).activeSelf;

    /// <summary>
    /// Clearing first means the returned text holds only these lines' output. With no lines, it
    /// just clears.
    /// </summary>
    string Passos(params string[] linhas) {
        saida.GetStringBuilder().Clear();
        foreach (var linha in linhas) Andar.Passo(linha);
        return saida.ToString();
    }

    // The Player enters the place's trigger until the one-in-three draw sets off its scare.
    string AteAcertar(string lugar) {
        string log;
        // Each try clears the output, so the returned log is that of the hitting enter alone.
        // There is no cap on tries.
        while (!(log = Passos("enter " + lugar)).Contains("Dentro do Random")) { }
        return log;
    }

    [Fact]
    public void MenuPrincipalCarregaMostraTelasESai() {
        Assert.Contains("LoadScene Andar_1", Passos("IniciarJogo"));
        Passos("Costumes", "Historia", "Creditos");
        Assert.All(new[] { "Tela Costumes", "Historia do menu 1", "Tela Creditos" }, tela => Assert.True(Ativo(tela), tela));
        Assert.Contains("Quit", Passos("FecharJogo"));
    }

    [Fact]
    public void MenuPausaParaEContinuaOTempo() {
        // The opening frame is expected to leave Tutorial shown and time stopped. BotaoTutorial
        // hides it, and Escape then opens the pause screen.
        Assert.True(Ativo("Tutorial"));
        Assert.Equal(0, Time.timeScale);
        Passos("BotaoTutorial", "Escape");
        Assert.False(Ativo("Tutorial"));
        Assert.True(Ativo("Tela Pausa"));
        Assert.Equal(0, Time.timeScale);
        Passos("Escape");
        Assert.False(Ativo("Tela Pausa"));
        Assert.Equal(1, Time.timeScale);
        // Escape resumes at any time scale but exactly 1.
        Time.timeScale = 0.5f;
        Passos("Escape");
        Assert.Equal(1, Time.timeScale);
        // Time is stopped first, so the next assert shows that the button itself sets the scale
        // back to 1.
        Time.timeScale = 0;
        Assert.Contains("LoadScene Menu_Principal", Passos("MenuPrincipal"));
        Assert.Equal(1, Time.timeScale);
        Time.timeScale = 0;
        Assert.Contains("LoadScene Andar_1", Passos("ReiniciarFase"));
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("LoadScene 2", Passos("IniciarBatalha"));
    }

    [Fact]
    public void TelasHistoriasAvancamVoltamERebobinam() {
        var historia = Objeto("Historia do menu").GetComponent<Telas_Historias>();
        historia.mudarEscalaTempo = true;
        historia.escalaTempo = 0.5f;
        // LeftArrow on the first page is expected to stay there.
        Passos("Historia", "LeftArrow");
        Assert.True(Ativo("Historia do menu 1"));
        Passos("RightArrow");
        Assert.False(Ativo("Historia do menu 1"));
        Assert.True(Ativo("Historia do menu 2"));
        Passos("LeftArrow");
        Assert.True(Ativo("Historia do menu 1"));
        Assert.False(Ativo("Historia do menu 2"));
        // Two clicks are expected to close the story and leave the scale set above, 0.5.
        Passos("click", "click");
        Assert.DoesNotContain(Engine.objects, o => o.name.StartsWith("Historia do menu") && o.activeSelf);
        Assert.Equal(0.5f, Time.timeScale);
        Passos("Historia");
        Assert.True(Ativo("Historia do menu 1"));
    }

    [Fact]
    public void LuzPiscaSoDepoisDoSustoEAcabaAcesa() {
        var luz = Objeto("Lampada").GetComponent<Light>();
        // Toggles of the light over 3 s, counted a frame at a time.
        int Trocas() => Enumerable.Range(0, 150).Count(_ => Passos("wait 0.02").Contains("Lampada"));
        Passos("BotaoTutorial");
        Assert.Equal(0, Trocas());
        AteAcertar("SalaJantar");
        Assert.InRange(Trocas(), 2, 3);
        Passos("wait 7.1");
        Assert.True(luz.enabled);
        Assert.False(LuzPiscando.piscar);
    }

    [Fact]
    public void NoveloPulaACadaSegundoSoDepoisDaEntrada() {
        var corpo = Objeto("Novelo").GetComponent<Rigidbody>();
        // Only this test sets pular, so it starts from the script's own first value.
        Passos("BotaoTutorial", "wait 2");
        AteAcertar("Entrada");
        // 0.9 s after the Entrada scare the velocity is still zero. 0.2 s more passes the
        // one-second mark, giving zero x and positive z.
        Passos("wait 0.9");
        Assert.Equal(new Vector3(), corpo.velocity);
        Passos("wait 0.2");
        Assert.Equal(0, corpo.velocity.x);
        Assert.InRange(corpo.velocity.z, 0.0001f, 10);
    }

    [Fact]
    public void SoOPlayerDisparaEASextaFalhaSeguidaZeraAContagem() {
        Passos();
        // A Collider on the Novelo, not the Player, sent straight to a trigger, is expected to
        // print nothing.
        Objeto("Trigger Escritorio").SendMessage("OnTriggerEnter", Objeto("Novelo").AddComponent<Collider>());
        Assert.Empty(saida.ToString());
        int seguidas = 0;
        // seguidas counts misses in a row and resets on any other output, so the loop ends on the
        // enter that printed the sequence message.
        for (string log = ""; !log.Contains("Sequencia De Random");) {
            log = Passos("enter Quarto1");
            seguidas = log.Contains("Fora do Random") ? seguidas + 1 : 0;
        }
        Assert.Equal(6, seguidas);
        Assert.Equal(0, Trigger_Susto.sequenciaForaRandom);
        AteAcertar("Escritorio");
        Assert.True(Ativo("escritorioLuz"));
    }

    [Fact]
    public void SustosTocamSonsEEsperamNoTempoDoJogo() {
        Passos("BotaoTutorial");
        // Every target's z is 10, so a position of (0.00, 0.00, 0.00) shows this laugh plays at
        // the origin, not at an object.
        Assert.Contains("PlayClipAtPoint SustoSalaRisada at (0.00, 0.00, 0.00)", AteAcertar("SalaPrincipal"));
        Assert.Contains("SustoCozinhaChaleira at " + Objeto("cozinhaChaleira").transform.position, AteAcertar("Cozinha"));
        Assert.Contains("SustoCriancaChorando at " + Objeto("quartoCriancaBerco").transform.position, AteAcertar("QuartoCrianca"));
        Assert.Contains("SustoChuveiro at " + Objeto("banheiroNeblina").transform.position, AteAcertar("Banheiro"));
        Assert.Contains("SustoDesligarLuz", AteAcertar("Lavabo"));
        AteAcertar("Dispenca");
        Assert.False(Ativo("lavaboLuz"));
        // Escape is expected to stop time, and at scale 0 a frame adds nothing to the clock, so
        // the 20 s paused don't count. The 4.9 s before the pause and 0.1 s after make the 5 s
        // that bring lavaboLuz back.
        Passos("wait 4.9", "Escape", "wait 20");
        Assert.False(Ativo("lavaboLuz"));
        Passos("Escape", "wait 0.1");
        Assert.True(Ativo("lavaboLuz"));
        Assert.True(Ativo("dispencaNeblina") && Ativo("banheiroNeblina"));
        // Five more seconds are expected to clear both fogs.
        Passos("wait 5");
        Assert.False(Ativo("dispencaNeblina") || Ativo("banheiroNeblina"));
    }

    [Fact]
    public void BanheiroAndar2MostraNeblinaComChuveiroPor10s() {
        Passos("BotaoTutorial");
        Assert.Contains("SustoChuveiro at " + Objeto("banheiro2Neblina").transform.position, AteAcertar("BenheiroAndar2"));
        Assert.True(Ativo("banheiro2Neblina"));
        Passos("wait 10");
        Assert.False(Ativo("banheiro2Neblina"));
    }

    [Fact]
    public void MesaDoRitualTeletransportaEMostraAHistoria10sDepois() {
        Passos("BotaoTutorial", "Teletransportar");
        Assert.Equal(new Vector3(4, 5, -14), Andar.jogador.transform.position);
        // 9.9 s falls short of the 10 s wait; the next 0.1 s reaches it.
        Passos("wait 9.9");
        Assert.False(Ativo("Historia do ritual"));
        Passos("wait 0.1");
        Assert.True(Ativo("Historia do ritual 1"));
        Passos("Escape");
        // With mudarCena true and cena 2, the clicks through the ritual story are expected to load
        // level 2.
        Assert.Contains("LoadLevel 2", Passos("click", "click"));
        Assert.True(Ativo("Historia do ritual 2"));
        Assert.Equal(1, Time.timeScale);
    }
}
