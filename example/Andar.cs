// Plays the Unity engine's part for the first floor, Andar_1: builds the objects its scene would
// hold, wires their public fields as the Inspector would, then runs a step for each line of input
// and prints what the step changed.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Andar {
    /// <summary>
    /// The Player object, set by Montar. The enter step passes its Collider to a trigger, and tests
    /// read its position.
    /// </summary>
    public static GameObject jogador;

    /// <summary>
    /// One 0.02 s frame runs before any input, so every enabled script on an active object receives
    /// Start before the first typed line.
    /// </summary>
    static void Main() {
        Montar();
        Passo("wait 0.02");
        for (string linha; (linha = Console.ReadLine()) != null;) Passo(linha);
    }

    /// <summary>
    /// Engine.Reset empties objects, coroutines and clock and sets time scale to 1, so each call
    /// rebuilds from nothing. A script added to an active object gets OnEnable inside AddComponent,
    /// before its public fields below are assigned. Start comes only with the first frame, after
    /// all wiring.
    /// </summary>
    public static void Montar() {
        Engine.Reset();
        Novo("Main Camera", "MainCamera").AddComponent<Camera>();
        jogador = Novo("Player", "Player");
        jogador.AddComponent<Collider>();
        var sustos = Novo("GameController", "GameController").AddComponent<Sustos>();
        // Every public instance field that Sustos itself declares receives a new object of the
        // field's name, so each such field must accept a GameObject.
        var campos = typeof(Sustos).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        for (int i = 0; i < campos.Length; i++) {
            var alvo = Novo(campos[i].Name, ativo: !campos[i].Name.Contains("Neblina") && campos[i].Name != "escritorioLuz");
            // The index sets the position, for example the third field at (2.00, 0.00, 10.00). A
            // sound played at one object can then be told apart in the output.
            alvo.transform.position = new Vector3(i, 0, 10);
            campos[i].SetValue(sustos, alvo);
        }
        foreach (Trigger_Susto.Lugares lugar in Enum.GetValues(typeof(Trigger_Susto.Lugares)))
            Novo("Trigger " + lugar).AddComponent<Trigger_Susto>().lugarSusto = lugar;
        var lampada = Novo("Lampada");
        lampada.AddComponent<Light>();
        lampada.AddComponent<LuzPiscando>();
        var novelo = Novo("Novelo");
        novelo.AddComponent<Rigidbody>();
        novelo.AddComponent<Novelo_Pular>();
        var menu = Novo("Menu_Principal").AddComponent<Menu_Principal>();
        menu.telaCostumes = Novo("Tela Costumes", ativo: false);
        menu.telaHistoria = Historia("Historia do menu", false);
        menu.telaCreditos = Novo("Tela Creditos", ativo: false);
        var pausa = Novo("Menu_Pausa").AddComponent<Menu_Pausa>();
        pausa.tela = Novo("Tela Pausa", ativo: false);
        pausa.tutorial = Novo("Tutorial", ativo: false);
        Novo("Mesa do Ritual").AddComponent<Mesa_do_Ritual>().historia = Historia("Historia do ritual", true);
    }

    /// <summary>
    /// A fresh object holds only its Transform, so SetActive here sends no OnEnable. Scripts added
    /// later to an inactive object get it only when SetActive(true) is called.
    /// </summary>
    static GameObject Novo(string nome, string tag = "Untagged", bool ativo = true) {
        var objeto = new GameObject(nome) { tag = tag };
        objeto.SetActive(ativo);
        return objeto;
    }

    static GameObject Historia(string nome, bool mudarCena) {
        var historia = Novo(nome, ativo: false);
        var telas = historia.AddComponent<Telas_Historias>();
        telas.telas = new[] { Novo(nome + " 1", ativo: false), Novo(nome + " 2", ativo: false) };
        telas.mudarCena = mudarCena;
        telas.cena = 2;
        return historia;
    }

    /// <summary>
    /// A blank line is skipped without echo. State and time scale are captured first, so only what
    /// the step changed gets printed.
    /// </summary>
    public static void Passo(string linha) {
        var p = linha.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (p.Length == 0) return;
        Console.WriteLine("> " + linha);
        var antes = Engine.objects.ToDictionary(o => o, Estado);
        var escala = Time.timeScale;
        // A UI button: the public method of that name on the script that has it.
        var botao = Engine.objects.SelectMany(o => o.GetComponents<MonoBehaviour>())
            .Select(script => (script, metodo: script.GetType().GetMethod(p[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes)))
            .FirstOrDefault(b => b.metodo != null);
        // IsDefined rejects a number such as 5, which TryParse would accept. wait 0.5 runs
        // Math.Round(0.5 / 0.02) = 25 frames, each scaled by Time.timeScale, so at scale 0 waits
        // make no progress while Update still runs.
        if (Enum.TryParse(p[0], out KeyCode tecla) && Enum.IsDefined(tecla)) Engine.Frame(0.02f, tecla);
        else if (p[0] == "click") Engine.Frame(0.02f, click: true);
        else if (p[0] == "wait" && p.Length > 1 && float.TryParse(p[1], CultureInfo.InvariantCulture, out var segundos))
            for (int i = (int)Math.Round(segundos / 0.02f); i > 0; i--) Engine.Frame(0.02f);
        else if (p[0] == "enter" && p.Length > 1 && Enum.TryParse(p[1], out Trigger_Susto.Lugares lugar) && Enum.IsDefined(lugar))
            Engine.objects.Select(o => o.GetComponent<Trigger_Susto>()).First(t => t?.lugarSusto == lugar)
                .gameObject.SendMessage("OnTriggerEnter", jogador.GetComponent<Collider>());
        else if (botao.metodo != null) botao.metodo.Invoke(botao.script, null);
        else Console.WriteLine($"{linha}: names nothing");
        foreach (var o in Engine.objects) {
            var mudou = Estado(o).Where((s, i) => s != antes[o][i]);
            if (mudou.Any()) Console.WriteLine($"  {o.name}: {string.Join(", ", mudou)}");
        }
        if (Time.timeScale != escala) Console.WriteLine($"  time scale {Time.timeScale}");
    }

    /// <summary>
    /// A missing Light or Rigidbody gives an empty string, so slot indexes stay aligned between
    /// before and after.
    /// </summary>
    static string[] Estado(GameObject o) => new[] {
        o.activeSelf ? "active" : "inactive",
        o.GetComponent<Light>() is Light luz ? (luz.enabled ? "light on" : "light off") : "",
        $"position {o.transform.position}",
        o.GetComponent<Rigidbody>() is Rigidbody corpo ? $"velocity {corpo.velocity}" : ""
    };
}
